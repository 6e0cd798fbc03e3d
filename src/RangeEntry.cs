/// <summary>
/// One tier of the cube limits: how many cubes a build of that tier may weigh.
/// </summary>
internal sealed class RangeEntry
{
	public uint maxCubes;
}
