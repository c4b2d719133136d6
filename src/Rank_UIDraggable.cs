/// <summary>
/// Inherits General_UIDraggable as is, adding no fields or methods.
/// </summary>
public class Rank_UIDraggable : General_UIDraggable { }
