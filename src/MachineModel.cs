using System.Collections.Generic;

/// <summary>
/// The model of a machine: its cubes, by grid cell.
/// </summary>
internal class MachineModel
{
	public readonly Dictionary<Byte3, CubeTypeID> cubes = new Dictionary<Byte3, CubeTypeID>();
}
