using System;
using System.Collections.Generic;
using ExitGames.Client.Photon;
using LobbyServiceLayer.Photon;
using SinglePlayerServiceLayer.Photon;
using SocialServiceLayer.Photon;

/// <summary>
/// Which handler takes each lobby, single-player and social event; handler modules enter themselves when
/// they are created.
/// </summary>
internal sealed class EventRegistry
{
	/// <summary>
	/// One registry is shared by the whole process.
	/// </summary>
	static readonly EventRegistry instance = new EventRegistry();

	readonly Dictionary<LobbyEventCode, Action<EventData>> lobbyEvents = new Dictionary<LobbyEventCode, Action<EventData>>();
	readonly Dictionary<SinglePlayerEventCode, Action<EventData>> singlePlayerEvents = new Dictionary<SinglePlayerEventCode, Action<EventData>>();
	readonly Dictionary<SocialEventCode, Action<EventData>> socialEvents = new Dictionary<SocialEventCode, Action<EventData>>();

	public static EventRegistry GetInstance()
	{
		return instance;
	}

	/// <summary>
	/// These getters return the live dictionaries, not copies. Handlers added by modules land
	/// directly in the tables the event handlers were given.
	/// </summary>
	public Dictionary<LobbyEventCode, Action<EventData>> GetLobbyEvents()
	{
		return lobbyEvents;
	}

	public Dictionary<SinglePlayerEventCode, Action<EventData>> GetSinglePlayerEvents()
	{
		return singlePlayerEvents;
	}

	public Dictionary<SocialEventCode, Action<EventData>> GetSocialEvents()
	{
		return socialEvents;
	}
}
