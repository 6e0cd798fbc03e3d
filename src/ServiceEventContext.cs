/// <summary>
/// Binds the lobby and single-player event handler modules; creating its modules enters each
/// handler in the event registry.
/// </summary>
internal sealed class ServiceEventContext : ContextBase
{
	public ServiceEventContext()
	{
		Bind<dfg, LobbyErrorEventHandler, bsn>();
		Bind<bwt, NoRobotFoundHandler, string>();
	}
}
