namespace SinglePlayerServiceLayer.Photon
{
	/// <summary>
	/// Codes of the events the single-player server raises.
	/// </summary>
	internal enum SinglePlayerEventCode : byte
	{
		NoRobotFoundError = 1
	}
}
