/*
 * Handles a friend-removed social event: takes the name from parameter 1, removes the first cached
 * friend with that name if one exists, and always dispatches a FriendListUpdate with the name and
 * a read-only view of the list.
 */
using SocialServiceLayer.Photon;

internal sealed class FriendRemovedHandler : SocialEventListenerBase<FriendListUpdate>, IModule, IDependentModule<FriendListUpdate>, ISocialEventSubscriber
{
    const byte FRIEND_NAME_PARAMETER = 1;

    public override SocialEventCode GetEventCode()
    {
        return SocialEventCode.FriendRemoved;
    }
  	
    protected override void OnEventReceived(ExitGames.Client.Photon.EventData eventData)
    {
        string name = (string)eventData.Parameters[FRIEND_NAME_PARAMETER];

        Friend friend = ClanCache.FriendEntries.Find(playerFriend =>
            {
                return playerFriend.Name == name;
            });

		if (friend != null) 
		{
            ClanCache.FriendEntries.Remove(friend);
		}
		
        DispatchEvent(new FriendListUpdate(name, ClanCache.FriendEntries.AsReadOnly()));
    }
}
