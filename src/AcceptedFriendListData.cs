using System.Collections.Generic;
using Svelto.ServiceLayer;

/// <summary>
/// The player's friends: the entries whose invite was accepted.
/// </summary>
internal sealed class AcceptedFriendListData : FriendListData
{
	public AcceptedFriendListData(ServiceRequestFactory requests) : base(requests)
	{
	}

	public void SetFriends(IList<Friend> friends)
	{
		Fill(friends);
	}

	protected override void Fill(IList<Friend> friends)
	{
		items.Clear();
		foreach (Friend friend in friends)
			if (friend.InviteStatus == FriendInviteStatus.Accepted)
				items.Add(friend);
	}
}
