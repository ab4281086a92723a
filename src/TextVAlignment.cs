/// <summary>
/// Vertical text alignment choices of top, middle or bottom, numbered 0, 1 and 2.
/// </summary>
public enum TextVAlignment
{
    Top,
    Middle,
    Bottom,
}
