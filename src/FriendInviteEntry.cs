/// <summary>
/// One friend invite as listed.
/// </summary>
internal sealed class FriendInviteEntry
{
	public readonly Friend friend;

	public FriendInviteEntry(Friend friend)
	{
		this.friend = friend;
	}
}
