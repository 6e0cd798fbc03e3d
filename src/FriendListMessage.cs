using System.Collections.Generic;

/// <summary>
/// Hands a presenter a new friend list.
/// </summary>
internal sealed class FriendListMessage
{
	readonly IList<Friend> friends;

	public FriendListMessage(IList<Friend> friends)
	{
		this.friends = friends;
	}

	public IList<Friend> GetFriends()
	{
		return friends;
	}
}
