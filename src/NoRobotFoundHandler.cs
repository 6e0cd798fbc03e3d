/*
 * Listens for the single-player NoRobotFoundError event and dispatches an empty string to its
 * listeners, without reading the event data.
 */
using ExitGames.Client.Photon;
using SinglePlayerServiceLayer.Photon;

internal sealed class NoRobotFoundHandler : SinglePlayerEventListenerBase<string>, IModule, IDependentModule<string>, INoRobotFoundHandler
{
	public override SinglePlayerEventCode GetEventCode ()
	{
		return SinglePlayerEventCode.NoRobotFoundError;
	}

	protected override void HandleEvent (EventData eventData)
	{
		string serailizedRobot = string.Empty;

		DispatchEvent (serailizedRobot);
	}
}
