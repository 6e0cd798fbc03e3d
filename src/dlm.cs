/// <summary>
/// Where a player spawns.
/// </summary>
internal sealed class dlm
{
	public readonly SpawningPoint Point;

	public dlm(SpawningPoint point)
	{
		Point = point;
	}
}
