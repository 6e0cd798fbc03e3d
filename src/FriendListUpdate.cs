using System.Collections.Generic;

/// <summary>
/// The friend list after a change to the named player.
/// </summary>
internal sealed class FriendListUpdate
{
	public readonly string name;
	public readonly IList<Friend> friends;

	public FriendListUpdate(string name, IList<Friend> friends)
	{
		this.name = name;
		this.friends = friends;
	}
}
