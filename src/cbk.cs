/// <summary>
/// A friend event's module: its listeners hear the friend list after the change.
/// </summary>
internal interface cbk : IDependentModule<FriendListUpdate>
{
}
