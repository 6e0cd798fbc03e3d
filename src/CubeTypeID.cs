/// <summary>
/// Identifies a type of cube.
/// </summary>
internal struct CubeTypeID
{
	public uint ID;

	public CubeTypeID(uint id)
	{
		ID = id;
	}

	public static explicit operator CubeTypeID(uint id)
	{
		return new CubeTypeID(id);
	}
}
