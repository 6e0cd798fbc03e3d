/// <summary>
/// A status update: zsd is the player, zse the new status.
/// </summary>
internal sealed class bsr
{
	public string zsd;
	public string zse;
}
