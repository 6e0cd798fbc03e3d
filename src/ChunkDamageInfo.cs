/// <summary>
/// One cube of a machine as the damage and grid code see it: what type of cube it is and where it
/// sits, so two cubes of one type are different chunks. A hit on the cube comes as a copy that
/// carries the damage dealt and the health left.
/// </summary>
internal struct ChunkDamageInfo
{
	readonly CubeTypeData typeInfo;
	public readonly Byte3 gridPosition;

	public int chunkId;
	public int totalHealth;
	public int currentHealth;
	public int damage;

	/// <summary>
	/// A cube starts at its type's full health; its id is its cell, x in the low byte.
	/// </summary>
	public ChunkDamageInfo(CubeTypeData typeInfo, Byte3 gridPosition)
	{
		this.typeInfo = typeInfo;
		this.gridPosition = gridPosition;
		chunkId = gridPosition.x | gridPosition.y << 8 | gridPosition.z << 16;
		totalHealth = typeInfo.health;
		currentHealth = typeInfo.health;
		damage = 0;
	}

	public CubeTypeData GetTypeInfo()
	{
		return typeInfo;
	}
}
