using System;
using System.Collections.Generic;
using ExitGames.Client.Photon;
using LobbyServiceLayer.Photon;
using SinglePlayerServiceLayer.Photon;

/// <summary>
/// Which handler takes each lobby and single-player event; handler modules enter themselves when
/// they are created.
/// </summary>
internal sealed class EventRegistry
{
	static readonly EventRegistry instance = new EventRegistry();

	readonly Dictionary<LobbyEventCode, Action<EventData>> lobbyEvents = new Dictionary<LobbyEventCode, Action<EventData>>();
	readonly Dictionary<SinglePlayerEventCode, Action<EventData>> singlePlayerEvents = new Dictionary<SinglePlayerEventCode, Action<EventData>>();

	public static EventRegistry GetInstance()
	{
		return instance;
	}

	public Dictionary<LobbyEventCode, Action<EventData>> GetLobbyEvents()
	{
		return lobbyEvents;
	}

	public Dictionary<SinglePlayerEventCode, Action<EventData>> GetSinglePlayerEvents()
	{
		return singlePlayerEvents;
	}
}
