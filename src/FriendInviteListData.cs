using System.Collections.Generic;
using Svelto.ServiceLayer;

/// <summary>
/// The friend invites, sent and received: every entry not yet a friend.
/// </summary>
internal sealed class FriendInviteListData : FriendListData
{
	public FriendInviteListData(ServiceRequestFactory requests) : base(requests)
	{
	}

	protected override void Fill(IList<Friend> friends)
	{
		items.Clear();
		foreach (Friend friend in friends)
			if (friend.InviteStatus != FriendInviteStatus.Accepted)
				items.Add(new FriendInviteEntry(friend));
	}
}
