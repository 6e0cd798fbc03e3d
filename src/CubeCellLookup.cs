using Simulation.Hardware.Weapons;
using Svelto.IoC;
using UnityEngine;

/// <summary>
/// Finds a cube object by its machine and cell, in the machines' cube grids.
/// </summary>
internal sealed class CubeCellLookup : IObjectFactory
{
	[Inject]
	internal DisconnectInfo Machines { private get; set; }

	/// <summary>
	/// Null for an empty cell; throws KeyNotFoundException for an unknown machine.
	/// </summary>
	public GameObject getElementOnCellById(Byte3 cell, int worldId)
	{
		return Machines.GetCubeEvents(TargetType.Player, worldId).GetCubeObject(cell);
	}
}
