/// <summary>
/// A clan: its name and avatar image.
/// </summary>
internal sealed class ClanInfo
{
	public readonly string ClanName;
	public readonly byte[] ClanAvatar;

	public ClanInfo(string clanName, byte[] clanAvatar)
	{
		ClanName = clanName;
		ClanAvatar = clanAvatar;
	}
}
