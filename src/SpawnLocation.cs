/// <summary>
/// Where a player spawns.
/// </summary>
internal sealed class SpawnLocation
{
	public readonly SpawningPoint Point;

	public SpawnLocation(SpawningPoint point)
	{
		Point = point;
	}
}
