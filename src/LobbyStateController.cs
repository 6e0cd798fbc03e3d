/// <summary>
/// The lobby's state before a match; nothing in this build keeps any, so clearing it has nothing
/// to clear.
/// </summary>
internal sealed class LobbyStateController
{
	public void Clear()
	{
	}
}
