using System.Collections.Generic;
using ExitGames.Client.Photon;
using Svelto.DataStructures;

/// <summary>
/// Loads the clans of the players in the coming match, with their avatars, by player name.
/// </summary>
internal sealed class GetClanInfoRequest : RequestBase<ReadOnlyDictionary<string, ClanInfo>>
{
	public GetClanInfoRequest() : base(string.Empty, string.Empty, 0)
	{
	}

	protected override byte GetOperationCode()
	{
		return 35;
	}

	protected override ReadOnlyDictionary<string, ClanInfo> ParseResponse(OperationResponse response)
	{
		Dictionary<string, ClanInfo> clans = new Dictionary<string, ClanInfo>();
		Dictionary<string, string> names = (Dictionary<string, string>)response.Parameters[31];
		foreach (KeyValuePair<string, byte[]> clan in (Dictionary<string, byte[]>)response.Parameters[1])
			clans[clan.Key] = new ClanInfo(names[clan.Key], clan.Value);
		return new ReadOnlyDictionary<string, ClanInfo>(clans);
	}
}
