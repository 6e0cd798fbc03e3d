using Robocraft.GUI;
using Svelto.SignalChain;
using UnityEngine;

/// <summary>
/// A box listing friend-list entries, with an alert that lights up when something waits for the
/// player; a refresh it sends itself recounts its entries. Messages from the chain go to its
/// presenter.
/// </summary>
internal sealed class NotificationsBoxView : MonoBehaviour, IChainListener
{
	public int itemCount;
	public bool alertShown;
	NotificationsBoxPresenter presenter;
	AcceptedFriendListData source;

	public string Name
	{
		get { return name; }
	}

	public void InjectPresenter(NotificationsBoxPresenter boxPresenter)
	{
		presenter = boxPresenter;
	}

	public void SetSource(AcceptedFriendListData data)
	{
		source = data;
	}

	/// <summary>
	/// The sound plays when the alert comes on.
	/// </summary>
	public void ShowAlert(bool show)
	{
		if (show && !alertShown)
			presenter.PlayNotificationSound(gameObject);
		alertShown = show;
	}

	public void Listen(object message)
	{
		GenericComponentMessage componentMessage = message as GenericComponentMessage;
		if (componentMessage == null)
		{
			presenter.HandleMessage(message);
			return;
		}
		if (componentMessage.Message == MessageType.RefreshData && componentMessage.Originator == Name)
			itemCount = source.GetItemCount();
		presenter.HandleComponentMessage(componentMessage);
	}
}
