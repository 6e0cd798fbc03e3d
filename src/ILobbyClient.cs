using System;
using ExitGames.Client.Photon;

/// <summary>
/// A connection to a game server that raises the server's events.
/// </summary>
internal interface ILobbyClient
{
	void AddEventListener(Action<EventData> listener);
}
