/*
 * Sends an invite request carrying a nickname and folds the reply into the shared
 * ClanCache.FriendEntries list. Inject must run before execution, since the nickname goes into the
 * request under parameter key 1. ParseResponse matches the returned name against the cache, marks
 * a match InviteSent or appends a new entry, and copies clan and player details onto that entry.
 * It returns a read-only view of the whole list rather than just that entry.
 */
using System.Collections.Generic;
using ExitGames.Client.Photon;
using UnityEngine;
using Utility;
using Svelto.ServiceLayer;

internal sealed class FriendInviteRequest : RequestBase<IList<Friend>>, IServiceRequest<string>, IFriendInviteRequest
{
	private string m_nickName;

	public FriendInviteRequest()
		: base(StringTable2.Get(462408711), StringTable2.Get(462336059), 0)
	{
	}

	public void Inject(string nickName)
	{
		m_nickName = nickName;
	}

	protected override OperationRequest BuildOperationRequest()
	{
		return new OperationRequest
		{
			OperationCode = GetOperationCode(),
			Parameters = new Dictionary<byte, object>
			{
				{ 1, m_nickName }
			}
		};
	}

	protected override IList<Friend> ParseResponse(OperationResponse response)
	{
		string name = (string)response.Parameters[1];

		if (ClanCache.FriendEntries != null)
		{
			int index = -1;

			for (int i = 0; i < ClanCache.FriendEntries.Count; i++)
			{
				if (ClanCache.FriendEntries[i].Name == name)
				{
					Console.LogWarning(StringTable2.Get(462336064));
					ClanCache.FriendEntries[i].InviteStatus = FriendInviteStatus.InviteSent;
					index = i;
					break;
				}
			}
			
			// A name not yet cached is appended, so index always points at a valid entry below.
			if (index == -1)
			{
				ClanCache.FriendEntries.Add(new Friend(name, FriendInviteStatus.Unknown));
				index = ClanCache.FriendEntries.Count - 1;
			}

			// Clan name and avatar are copied only when key 31 is present, and then key 33 must be
			// present too or the indexer throws.
			if (response.Parameters.ContainsKey(31))
			{
				ClanCache.FriendEntries[index].ClanName = (string)response.Parameters[31];
				ClanCache.FriendEntries[index].ClanAvatar = (byte[])response.Parameters[33];
			}

			// Key 9 must hold a Hashtable; if the key is missing, the dictionary indexer throws
			// KeyNotFoundException.
			var playerInfo = (Hashtable)response.Parameters[9];

			ClanCache.FriendEntries[index].PlayerData = new CommanderAvatarDependency((bool)playerInfo[StringTable2.Get(462408907)], (int)playerInfo[StringTable2.Get(462408950)]);

			if (ClanCache.FriendEntries[index].PlayerData.isLocalFile)
			{
				ClanCache.FriendEntries[index].MatchData = new CommanderImageDependency((byte[])playerInfo[StringTable2.Get(462394450)], (ImageFormat)(int)playerInfo[StringTable2.Get(462394490)]);
			}

			return ClanCache.FriendEntries.AsReadOnly();
		}
		else
		{
			// With no cache, a friend-list request is sent that reuses this request's answer, and
			// null is returned for this reply.
			Console.LogWarning("FriendEntries null :(");
			((IGetFriendListRequest)new OperationFriendListDemand()).SetAnswer(GetAnswer()).Execute();
			return null;
		}
	}

	protected override byte GetOperationCode()
	{
		return 0;
	}
}
