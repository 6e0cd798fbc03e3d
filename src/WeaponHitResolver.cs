using System.Collections.Generic;
using Simulation.Hardware.Weapons;

/// <summary>
/// Applies the hits of direct weapons to the machines they hit, and spawns the debris of damaged
/// chunks.
/// </summary>
internal interface WeaponHitResolver
{
	void SpawnDebris(Svelto.DataStructures.FasterList<ChunkDamageInfo> chunks, UnityEngine.Rigidbody rigidbody, TargetType targetType, int playerId);

	/// <summary>
	/// True when at least one of the hits struck a cube.
	/// </summary>
	bool FireDirectWeapon(List<ChunkInfo> entries, int shooterId, float elapsed, TargetType targetType);
}
