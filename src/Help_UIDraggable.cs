/// <summary>
/// Adds no members; its rows come from General_UIDraggable.Initialize unchanged.
/// </summary>
public class Help_UIDraggable : General_UIDraggable { }
