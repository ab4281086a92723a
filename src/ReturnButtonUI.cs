/// <summary>
/// Return button of the world map. ComWorldMap only holds a reference to it (RtnBtnUI); nothing in
/// this version creates one or calls it.
/// </summary>
public class ReturnButtonUI
{
}
