/// <summary>
/// A player on the friend list: a friend, or one side of a friend invite. Clan and avatar come
/// with the server's data.
/// </summary>
internal sealed class Friend
{
	public readonly string Name;
	public FriendInviteStatus InviteStatus;
	public string ClanName;
	public byte[] ClanAvatar;
	public CommanderAvatarDependency PlayerData;
	public CommanderImageDependency MatchData;

	public Friend(string name, FriendInviteStatus inviteStatus)
	{
		Name = name;
		InviteStatus = inviteStatus;
	}
}
