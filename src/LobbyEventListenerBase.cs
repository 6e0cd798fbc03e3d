using System;
using ExitGames.Client.Photon;
using LobbyServiceLayer.Photon;

/// <summary>
/// A module that handles one lobby event and tells its listeners what it read from it.
/// </summary>
internal abstract class LobbyEventListenerBase<T> : IDependentModule<T>
{
	event Action<T> listeners = delegate { };

	protected LobbyEventListenerBase()
	{
		EventRegistry.GetInstance().GetLobbyEvents()[EventCode()] = OnPhotonEvent;
	}

	public abstract LobbyEventCode EventCode();

	protected abstract void OnPhotonEvent(EventData eventData);

	public void AddListener(Action<T> listener)
	{
		listeners += listener;
	}

	protected void DispatchEvent(T value)
	{
		listeners(value);
	}
}
