/// <summary>
/// The event of one friend changing: its subscribers hear the friend and the whole list.
/// </summary>
internal interface IFriendChangedEvent
{
}
