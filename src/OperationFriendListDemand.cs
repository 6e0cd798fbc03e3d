using System.Collections.Generic;
using ExitGames.Client.Photon;

/// <summary>
/// Fetches the player's friend list in one answer and caches it as the complete list.
/// </summary>
internal sealed class OperationFriendListDemand : RequestBase<IList<Friend>>, IGetFriendListRequest
{
	public OperationFriendListDemand() : base(string.Empty, string.Empty, 0)
	{
	}

	protected override byte GetOperationCode()
	{
		return 4;
	}

	protected override IList<Friend> ParseResponse(OperationResponse response)
	{
		ClanCache.FriendEntries = new List<Friend>((Friend[])response.Parameters[5]);
		return ClanCache.FriendEntries.AsReadOnly();
	}
}
