/// <summary>
/// A status update: player is the player, status the new status.
/// </summary>
internal sealed class PlayerStatusUpdate
{
	public string player;
	public string status;
}
