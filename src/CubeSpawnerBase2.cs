using UnityEngine;

/// <summary>
/// Spawns cubes as a battle needs them: the battle version of each cube, only for known types.
/// </summary>
internal class CubeSpawnerBase2 : CubeSpawnerBase
{
	protected override bool IsSimulationOrEditor()
	{
		return false;
	}

	/// <summary>
	/// False, with nothing spawned, for a cube type the database does not know.
	/// </summary>
	public virtual bool TrySpawnCube(Vector3 position, Quaternion rotation, CubeTypeID factoryID)
	{
		if (!CubeDatabase.IsCubeTypeKnown(factoryID))
			return false;
		CreateCubeObject(factoryID, position, rotation, Simulation.Hardware.Weapons.TargetType.Player);
		return true;
	}
}
