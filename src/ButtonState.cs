/// <summary>
/// The states of a button.
/// </summary>
internal enum ButtonState
{
}
