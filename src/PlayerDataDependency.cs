/// <summary>
/// A player's data in a match: the player's name and the name of the robot the player brings.
/// </summary>
internal class PlayerDataDependency
{
	public string PlayerName;
	public string RobotName;
}
