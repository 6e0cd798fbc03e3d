using Robocraft.GUI;
using UnityEngine;

/// <summary>
/// Presents data in a notifications box: it hears the box's messages, plays the box's sound and
/// sends messages back into the box.
/// </summary>
internal abstract class NotificationsBoxPresenter
{
	protected NotificationsBoxView view;

	public virtual void Initialize(NotificationsBoxView view)
	{
		this.view = view;
		view.InjectPresenter(this);
	}

	public abstract void PlayNotificationSound(GameObject target);

	public abstract void HandleComponentMessage(GenericComponentMessage message);

	public abstract void HandleMessage(object message);

	protected void SendToView(GenericComponentMessage message)
	{
		view.Listen(message);
	}
}
