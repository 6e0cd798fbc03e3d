/// <summary>
/// Tells open modal windows to close.
/// </summary>
internal sealed class ModalCloseMessage
{
}
