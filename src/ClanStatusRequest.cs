/// <summary>
/// The event under which clan status updates are dispatched.
/// </summary>
internal sealed class ClanStatusRequest
{
}
