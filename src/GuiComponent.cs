/// <summary>
/// A GUI component the GUI factory makes.
/// </summary>
internal class GuiComponent
{
}
