using System.Collections.Generic;
using Simulation.Hardware.Weapons;
using Svelto.IoC;

/// <summary>
/// Takes a tower out of the targets and its chunks off it.
/// </summary>
internal sealed class TowerRemovalService
{
	[Inject]
	internal EntityValidator Targets { private get; set; }

	[Inject]
	internal DisconnectInfo Towers { private get; set; }

	public void RemoveTarget(TargetType targetType, int index)
	{
		Targets.Invalidate(targetType, index);
	}

	/// <summary>
	/// Each chunk leaves the given set and the tower's damaged and destroyed chunks.
	/// </summary>
	public void RemoveChunks(HashSet<ChunkDamageInfo> chunks, TargetType targetType, int index)
	{
		CubeEventSource cubes = Towers.GetCubeEvents(targetType, index);
		foreach (ChunkDamageInfo chunk in new List<ChunkDamageInfo>(chunks))
		{
			cubes.GetDamagedChunks().Remove(chunk);
			cubes.GetDestroyedChunks().Remove(chunk);
			chunks.Remove(chunk);
		}
	}
}
