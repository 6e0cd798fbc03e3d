using Svelto.DataStructures;

/// <summary>
/// A match's team data: the players, the session, the commanders' avatars and the clans.
/// </summary>
internal sealed class ClanLoadResult
{
	public readonly ReadOnlyDictionary<string, PlayerDataDependency> Players;
	public readonly SessionDescriptor Session;
	public readonly ReadOnlyDictionary<string, AvatarData> Avatars;
	public readonly ReadOnlyDictionary<string, ClanInfo> Clans;

	public ClanLoadResult(ReadOnlyDictionary<string, PlayerDataDependency> players, SessionDescriptor session, ReadOnlyDictionary<string, AvatarData> avatars, ReadOnlyDictionary<string, ClanInfo> clans)
	{
		Players = players;
		Session = session;
		Avatars = avatars;
		Clans = clans;
	}
}
