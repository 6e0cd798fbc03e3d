using ExitGames.Client.Photon;

/// <summary>
/// A member of a clan: name, rank, whether they have joined and whether they are online, read
/// from the social server's entry (keys "name", "rank", "pending", "online").
/// </summary>
internal sealed class ClanMember
{
	public readonly string PlayerName;
	readonly ClanRole rank;
	readonly MembershipState state;
	readonly bool online;

	public ClanMember(string playerName, ClanRole rank, MembershipState state, bool online)
	{
		PlayerName = playerName;
		this.rank = rank;
		this.state = state;
		this.online = online;
	}

	public static ClanMember Deserialize(Hashtable entry)
	{
		return new ClanMember((string)entry["name"], (ClanRole)(int)entry["rank"], (bool)entry["pending"] ? MembershipState.Pending : MembershipState.Accepted, (bool)entry["online"]);
	}

	public ClanRole GetRank()
	{
		return rank;
	}

	public MembershipState GetMembershipState()
	{
		return state;
	}

	public bool IsOnline()
	{
		return online;
	}
}
