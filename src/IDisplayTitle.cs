/// <summary>
/// Supplies a title string for display.
/// </summary>
internal interface IDisplayTitle
{
    string GetTitle();
}
