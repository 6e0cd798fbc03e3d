/// <summary>
/// A clan: its name, description, type, avatar image and size.
/// </summary>
internal sealed class ClanInfo
{
	public readonly string ClanName;
	public readonly string ClanDescription;
	public readonly SocialServiceLayer.ClanType ClanType;
	public readonly byte[] ClanAvatar;
	public readonly int ClanSize;

	/// <summary>
	/// For a clan known only by name and avatar: the description is empty, the type is Open and the
	/// size is 0.
	/// </summary>
	public ClanInfo(string clanName, byte[] clanAvatar) : this(clanName, string.Empty, SocialServiceLayer.ClanType.Open, clanAvatar, 0)
	{
	}

	public ClanInfo(string clanName, string clanDescription, SocialServiceLayer.ClanType clanType, byte[] clanAvatar, int clanSize)
	{
		ClanName = clanName;
		ClanDescription = clanDescription;
		ClanType = clanType;
		ClanAvatar = clanAvatar;
		ClanSize = clanSize;
	}
}
