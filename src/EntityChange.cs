using Simulation;
using Simulation.Hardware.Movement;
using Simulation.Hardware.Weapons;
using Svelto.DataStructures;
using UnityEngine;

/// <summary>
/// A default instance has false flags, zero ranges and Priority, and null Body and Muzzle.
/// </summary>
internal struct EntityChange
{
	public bool IsArmed;

	/// <summary>
	/// MinRange and MaxRange are independent fields, and nothing here keeps min at or below max.
	/// </summary>
	public int MinRange;

	public int MaxRange;

	public int Priority;

	public TargetType TargetKind;

	public FasterList<ChunkDamageInfo> Candidates;

	public FasterList<ChunkDamageInfo> Blockers;

	public bool IsLocked;

	public CubeEventSource Map;

	public TowerAudioPlayer WeaponSettings;

	public WeaponState2 WeaponState;

	public Rigidbody Body;

	public Transform Muzzle;
}
