/// <summary>
/// Where a chat line goes.
/// </summary>
internal sealed class ChatTarget
{
}
