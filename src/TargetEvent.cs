using Simulation.Hardware.Weapons;

/// <summary>
/// A change to a target in battle: the target, its team and whether that is the local player's,
/// its type, and the chunks it concerns.
/// </summary>
internal struct TargetEvent
{
	public readonly int TargetId;
	public readonly int TeamId;
	public readonly bool IsAllyTeam;
	public readonly TargetType TargetType;
	public readonly Svelto.DataStructures.FasterList<ChunkDamageInfo> Damaged;
	public readonly Svelto.DataStructures.FasterList<ChunkDamageInfo> Destroyed;

	public TargetEvent(int targetId, int teamId, bool isAllyTeam, TargetType targetType, Svelto.DataStructures.FasterList<ChunkDamageInfo> damaged, Svelto.DataStructures.FasterList<ChunkDamageInfo> destroyed)
	{
		TargetId = targetId;
		TeamId = teamId;
		IsAllyTeam = isAllyTeam;
		TargetType = targetType;
		Damaged = damaged;
		Destroyed = destroyed;
	}
}
