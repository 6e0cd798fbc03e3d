/// <summary>
/// The mouse button of a click.
/// </summary>
internal enum MouseButton
{
}
