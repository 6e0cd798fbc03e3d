/// <summary>
/// Binds a notifications box to the friend data it lists.
/// </summary>
internal sealed class bju
{
	public void xku(NotificationsBoxView view, dgr data)
	{
		view.SetSource(data);
	}
}
