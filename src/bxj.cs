using System;
using ExitGames.Client.Photon;
using LobbyServiceLayer.Photon;

/// <summary>
/// A module that handles one lobby event and tells its listeners what it read from it.
/// </summary>
internal abstract class bxj<T> : IDependentModule<T>
{
	event Action<T> listeners = delegate { };

	protected bxj()
	{
		EventRegistry.GetInstance().GetLobbyEvents()[EventCode()] = OnPhotonEvent;
	}

	public abstract LobbyEventCode EventCode();

	protected abstract void OnPhotonEvent(EventData eventData);

	public void AddListener(Action<T> listener)
	{
		listeners += listener;
	}

	protected void uac(T value)
	{
		listeners(value);
	}
}
