using Simulation;
using Simulation.Hardware.Weapons;
using Svelto.DataStructures;
using UnityEngine;

/// <summary>
/// A default instance has false flags, zero ids and Priority, and null Body and TargetTransform.
/// </summary>
internal struct EntityChange
{
	public bool Destroyed;

	/// <summary>
	/// ShooterId and TargetId are independent ids.
	/// </summary>
	public int ShooterId;

	public int TargetId;

	public int Priority;

	public TargetType TargetType;

	public FasterList<ChunkDamageInfo> DamagedChunks;

	public FasterList<ChunkDamageInfo> GroupChunks;

	public bool TargetIsLocalPlayer;

	public CubeEventSource Map;

	public TowerAudioPlayer WeaponSettings;

	public WeaponState2 WeaponState;

	public Rigidbody Body;

	public Transform TargetTransform;
}
