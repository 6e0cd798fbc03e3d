/// <summary>
/// Binds a notifications box to the friend data it lists.
/// </summary>
internal sealed class FriendListBinder
{
	public void Bind(NotificationsBoxView view, AcceptedFriendListData data)
	{
		view.SetSource(data);
	}
}
