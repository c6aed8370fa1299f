/// <summary>
/// Which drag directions a widget follows.
/// </summary>
public enum KDragDirectionType
{
    All,
    Horizontal,
    Vertical
}
