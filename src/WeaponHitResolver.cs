using Simulation.Hardware.Weapons;

/// <summary>
/// Spawns the debris of damaged chunks.
/// </summary>
internal interface WeaponHitResolver
{
	void SpawnDebris(Svelto.DataStructures.FasterList<ChunkDamageInfo> chunks, UnityEngine.Rigidbody rigidbody, TargetType targetType, int playerId);
}
