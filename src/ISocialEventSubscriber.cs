/// <summary>
/// The friend-removed event's module: its listeners hear the friend list after the removal.
/// </summary>
internal interface ISocialEventSubscriber : IDependentModule<FriendListUpdate>
{
}
