using System;
using System.Collections.Generic;
using ExitGames.Client.Photon;

/// <summary>
/// Hands each event a client raises to the handler registered for its code; an event with no
/// handler is ignored.
/// </summary>
internal class EventHandlerBase<TCode>
{
	readonly Dictionary<TCode, Action<EventData>> events;

	public EventHandlerBase(ILobbyClient client, Dictionary<TCode, Action<EventData>> events)
	{
		this.events = events;
		client.AddEventListener(OnEvent);
	}

	void OnEvent(EventData eventData)
	{
		Action<EventData> handler;
		if (events.TryGetValue((TCode)Enum.ToObject(typeof(TCode), eventData.Code), out handler))
			handler(eventData);
	}
}
