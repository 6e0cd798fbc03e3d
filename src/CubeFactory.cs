using UnityEngine;

/// <summary>
/// Builds cubes as build mode shows them.
/// </summary>
internal sealed class CubeFactory : CubeSpawnerBase
{
	protected override bool IsSimulationOrEditor()
	{
		return true;
	}

	public GameObject BuildCube(CubeTypeID cubeID, bool useSvelto)
	{
		return SpawnCore(cubeID, useSvelto);
	}
}
