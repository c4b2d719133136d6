/// <summary>
/// Best list's draggable; all of its behaviour comes from General_UIDraggable.
/// </summary>
public class Best_UIDraggable : General_UIDraggable { }
