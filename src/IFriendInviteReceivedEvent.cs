/// <summary>
/// The friend-invite-received event's module: its listeners hear the friend list after the change.
/// </summary>
internal interface IFriendInviteReceivedEvent : IDependentModule<FriendListUpdate>
{
}
