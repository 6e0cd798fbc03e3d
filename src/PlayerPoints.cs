/// <summary>
/// The player's points.
/// </summary>
internal sealed class PlayerPoints
{
	public int ydh;
	public int ydi;
}
