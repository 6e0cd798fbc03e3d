using System.Collections.Generic;
using Simulation.Hardware.Weapons;
using Svelto.IoC;

/// <summary>
/// The chunks of a tower that were damaged or destroyed.
/// </summary>
internal sealed class TowerChunkRegistry
{
	[Inject]
	internal DisconnectInfo Towers { private get; set; }

	/// <summary>
	/// A new set each time, so it can be emptied without touching the tower.
	/// </summary>
	public HashSet<ChunkDamageInfo> GetChunks(TargetType targetType, int index)
	{
		CubeEventSource cubes = Towers.GetCubeEvents(targetType, index);
		HashSet<ChunkDamageInfo> chunks = new HashSet<ChunkDamageInfo>(cubes.GetDamagedChunks());
		chunks.UnionWith(cubes.GetDestroyedChunks());
		return chunks;
	}
}
