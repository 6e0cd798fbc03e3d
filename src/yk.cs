using Robocraft.GUI;
using UnityEngine;

/// <summary>
/// Presents data in a notifications box: it hears the box's messages, plays the box's sound and
/// sends messages back into the box.
/// </summary>
internal abstract class yk
{
	protected NotificationsBoxView lpj;

	public virtual void Initialize(NotificationsBoxView view)
	{
		lpj = view;
		view.InjectPresenter(this);
	}

	public abstract void PlayNotificationSound(GameObject target);

	public abstract void HandleComponentMessage(GenericComponentMessage message);

	public abstract void HandleMessage(object message);

	protected void lpl(GenericComponentMessage message)
	{
		lpj.Listen(message);
	}
}
