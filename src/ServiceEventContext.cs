/// <summary>
/// Binds the lobby, single-player and social event handler modules; creating its modules enters each
/// handler in the event registry.
/// </summary>
internal sealed class ServiceEventContext : ContextBase
{
	public ServiceEventContext()
	{
		Bind<ILobbyErrorEventHandler, LobbyErrorEventHandler, LobbyQueueError>();
		Bind<INoRobotFoundHandler, NoRobotFoundHandler, string>();
		Bind<ISocialEventSubscriber, FriendRemovedHandler, FriendListUpdate>();
		Bind<FriendRequestSignal, FriendRequestSignal, string>();
		Bind<FriendAddedSignal, FriendAddedSignal, string>();
		Bind<PartyLeftSignal, PartyLeftSignal, PartyLeftSignal>();
		Bind<PartyUpdatedEvent, PartyUpdatedEvent, PartyStatus>();
		Bind<ClanRefreshRequest, ClanRefreshRequest, ClanRefreshRequest>();
		Bind<IPlatoonEventHandler, PlatoonDisbandedHandler>();
	}
}
