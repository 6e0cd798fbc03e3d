/// <summary>
/// The GUI screens.
/// </summary>
internal enum GuiScreens
{
}
