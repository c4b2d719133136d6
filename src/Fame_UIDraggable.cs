/// <summary>
/// Fame list's draggable; all of its behaviour comes from General_UIDraggable.
/// </summary>
public class Fame_UIDraggable : General_UIDraggable { }
