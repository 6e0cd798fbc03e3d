/// <summary>
/// The player's points.
/// </summary>
internal sealed class bmg
{
	public int ydh;
	public int ydi;
}
