using System;
using ExitGames.Client.Photon;
using SocialServiceLayer.Photon;

/// <summary>
/// A module that handles one social event and tells its listeners what it made of it.
/// </summary>
internal abstract class SocialEventListenerBase<T> : IDependentModule<T>
{
	event Action<T> listeners = delegate { };

	protected SocialEventListenerBase()
	{
		EventRegistry.GetInstance().GetSocialEvents()[GetEventCode()] = OnEventReceived;
	}

	public abstract SocialEventCode GetEventCode();

	protected abstract void OnEventReceived(EventData eventData);

	public void AddListener(Action<T> listener)
	{
		listeners += listener;
	}

	protected void DispatchEvent(T value)
	{
		listeners(value);
	}
}
