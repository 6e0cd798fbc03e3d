/// <summary>
/// One cube of a machine as the damage and grid code see it: what type of cube it is and where it
/// sits, so two cubes of one type are different chunks.
/// </summary>
internal struct ChunkDamageInfo
{
	readonly CubeTypeData typeInfo;
	readonly Byte3 gridPosition;

	public ChunkDamageInfo(CubeTypeData typeInfo, Byte3 gridPosition)
	{
		this.typeInfo = typeInfo;
		this.gridPosition = gridPosition;
	}

	public CubeTypeData GetTypeInfo()
	{
		return typeInfo;
	}
}
