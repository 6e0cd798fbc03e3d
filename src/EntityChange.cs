using Simulation;
using Simulation.Hardware.Weapons;
using Svelto.DataStructures;
using UnityEngine;

/// <summary>
/// A default instance has false flags, zero ids and Priority, and null Body and oib.
/// </summary>
internal struct EntityChange
{
	public bool ohp;

	/// <summary>
	/// ohq and ohr are independent ids.
	/// </summary>
	public int ohq;

	public int ohr;

	public int Priority;

	public TargetType oht;

	public FasterList<ChunkDamageInfo> ohu;

	public FasterList<ChunkDamageInfo> ohv;

	public bool ohw;

	public CubeEventSource Map;

	public TowerAudioPlayer WeaponSettings;

	public WeaponState2 WeaponState;

	public Rigidbody Body;

	public Transform oib;
}
