/// <summary>
/// A player's data in a match: the player's name and id, the name of the robot the player brings,
/// the team, and whether it is the local player.
/// </summary>
internal class PlayerDataDependency
{
	public string PlayerName;
	public string RobotName;
	public int PlayerId;
	public int TeamId;
	public bool IsLocal;
}
