using Simulation.Hardware.Weapons;

/// <summary>
/// A change to a target in battle: the target, its team and whether that is the local player's,
/// its type, and the chunks it concerns.
/// </summary>
internal struct TargetEvent
{
	public readonly int targetId;
	public readonly int TeamId;
	public readonly bool IsAllyTeam;
	public readonly TargetType targetType;
	public readonly Svelto.DataStructures.FasterList<ChunkDamageInfo> Damaged;
	public readonly Svelto.DataStructures.FasterList<ChunkDamageInfo> Destroyed;

	public TargetEvent(int targetId, int teamId, bool isAllyTeam, TargetType targetType, Svelto.DataStructures.FasterList<ChunkDamageInfo> damaged, Svelto.DataStructures.FasterList<ChunkDamageInfo> destroyed)
	{
		this.targetId = targetId;
		TeamId = teamId;
		IsAllyTeam = isAllyTeam;
		this.targetType = targetType;
		Damaged = damaged;
		Destroyed = destroyed;
	}
}
