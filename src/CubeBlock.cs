/// <summary>
/// A placed cube in a grid.
/// </summary>
internal class CubeBlock
{
	readonly ChunkDamageInfo cubeData;

	public CubeBlock(ChunkDamageInfo cubeData)
	{
		this.cubeData = cubeData;
	}

	public ChunkDamageInfo GetCubeData()
	{
		return cubeData;
	}
}
