using ExitGames.Client.Photon;
using SinglePlayerServiceLayer.Photon;

internal sealed class NoRobotFoundHandler : awu<string>, IModule, IDependentModule<string>, bwt
{
	public override SinglePlayerEventCode GetEventCode ()
	{
		return SinglePlayerEventCode.NoRobotFoundError;
	}

	protected override void HandleEvent (EventData eventData)
	{
		// The event payload is ignored; listeners always receive an empty string.
		string serailizedRobot = string.Empty;

		uac (serailizedRobot);
	}
}
