using ExitGames.Client.Photon;
using SocialServiceLayer.Photon;

/// <summary>
/// A friend invite arrived: its listeners hear who sent it, and the cached friend list takes the
/// sender as a pending invite and is dispatched as a friend list update.
/// </summary>
internal sealed class FriendRequestSignal : PlayerNameEventListener, IModule
{
	public override SocialEventCode GetEventCode()
	{
		return SocialEventCode.FriendInviteReceived;
	}

	protected override void OnEventReceived(EventData eventData)
	{
		base.OnEventReceived(eventData);
		string name = (string)eventData.Parameters[1];
		ClanCache.FriendEntries.Add(new Friend(name, FriendInviteStatus.InvitePending));
		EventDispatcher.GetInstance().Dispatch<IFriendInviteReceivedEvent, FriendListUpdate>(new FriendListUpdate(name, ClanCache.FriendEntries.AsReadOnly()));
	}
}
