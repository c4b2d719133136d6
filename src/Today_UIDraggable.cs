/// <summary>
/// Declares nothing new; it uses the inherited Initialize for its rows.
/// </summary>
public class Today_UIDraggable : General_UIDraggable { }
