/// <summary>
/// A player's data in a match: its id and team, and whether it is the local player.
/// </summary>
internal class PlayerDataDependency
{
	public int PlayerId;
	public int TeamId;
	public bool IsLocal;
}
