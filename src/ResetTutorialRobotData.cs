/// <summary>
/// Which tutorial robot to reset.
/// </summary>
internal struct ResetTutorialRobotData
{
	public uint robotId;
}
