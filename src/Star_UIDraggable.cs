/// <summary>
/// An empty subclass: General_UIDraggable's Initialize builds and replaces its rows.
/// </summary>
public class Star_UIDraggable : General_UIDraggable { }
