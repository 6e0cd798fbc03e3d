using System;
using ExitGames.Client.Photon;
using SinglePlayerServiceLayer.Photon;

/// <summary>
/// A module that handles one single-player event and tells its listeners what it read from it.
/// </summary>
internal abstract class SinglePlayerEventListenerBase<T> : IDependentModule<T>
{
	event Action<T> listeners = delegate { };

	protected SinglePlayerEventListenerBase()
	{
		EventRegistry.GetInstance().GetSinglePlayerEvents()[GetEventCode()] = HandleEvent;
	}

	public abstract SinglePlayerEventCode GetEventCode();

	protected abstract void HandleEvent(EventData eventData);

	public void AddListener(Action<T> listener)
	{
		listeners += listener;
	}

	protected void DispatchEvent(T value)
	{
		listeners(value);
	}
}
