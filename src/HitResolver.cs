using System.Collections.Generic;
using Simulation.Hardware.Weapons;
using Svelto.DataStructures;
using Svelto.Factories;
using Svelto.IoC;
using UnityEngine;

/// <summary>
/// Applies direct weapon hits to the cubes they strike: each hit takes its damage off the cube's
/// health, a cube at no health is destroyed, and each machine hit hears of every chunk hit, the
/// destroyed among them (no group of cubes breaks off with them here), with the machine destroyed
/// when its last cube goes; the machine's cubes lost go to the damage registry, and the destroyed cubes to the target
/// event hub, as destroyed here and, the shot being the battle server's relay of what it applied,
/// as confirmed by the server. Hits are grouped by the machine they strike; a hit on an empty cell
/// does nothing.
/// </summary>
internal sealed class HitResolver : WeaponHitResolver
{
	readonly Dictionary<int, Dictionary<Byte3, int>> healthByMachine = new Dictionary<int, Dictionary<Byte3, int>>();

	[Inject]
	internal DisconnectInfo Machines { private get; set; }

	[Inject]
	internal IAssetLoader Players { private get; set; }

	[Inject]
	internal TargetRegistry Targets { private get; set; }

	[Inject]
	internal TargetObjectRegistry MachineObjects { private get; set; }

	[Inject]
	internal EntityChangeNotifier Changes { private get; set; }

	[Inject]
	internal TargetEventHub DestroyedCubes { private get; set; }

	[Inject]
	internal IGameObjectFactory GameObjectFactory { private get; set; }

	[Inject]
	internal DamageRegistry Damage { private get; set; }

	public bool FireDirectWeapon(List<ChunkInfo> entries, int shooterId, float elapsed, TargetType targetType)
	{
		bool struck = false;
		int index = 0;
		while (index < entries.Count)
		{
			int machineId = entries[index].Id;
			FasterList<ChunkDamageInfo> damaged = new FasterList<ChunkDamageInfo>();
			FasterList<ChunkDamageInfo> destroyed = new FasterList<ChunkDamageInfo>();
			CubeEventSource cubes = Machines.GetCubeEvents(targetType, machineId);
			for (; index < entries.Count && entries[index].Id == machineId; index++)
				struck |= Hit(machineId, cubes, entries[index], damaged, destroyed);
			if (damaged.Count == 0 && destroyed.Count == 0)
				continue;
			int targetId = Players.GetPlayerId(targetType, machineId);
			if (destroyed.Count > 0)
				Damage.ReportDamage(shooterId, targetType, targetId, -destroyed.Count);
			EntityChange change = new EntityChange
			{
				Destroyed = cubes.GetCubeCount() == 0,
				ShooterId = shooterId,
				TargetId = targetId,
				TargetType = targetType,
				DamagedChunks = damaged,
				TargetIsLocalPlayer = Targets.IsLocalPlayer(targetType, targetId),
				TargetTransform = MachineObjects.GetGameObject(targetType, machineId).transform
			};
			Changes.DispatchEntityChange(ref change);
			DestroyedCubes.Dispatch(shooterId, targetId, destroyed, destroyed, targetType);
		}
		return struck;
	}

	bool Hit(int machineId, CubeEventSource cubes, ChunkInfo entry, FasterList<ChunkDamageInfo> damaged, FasterList<ChunkDamageInfo> destroyed)
	{
		CubeBlock block = cubes.GetCubeBlock(entry.Position);
		if (block == null)
			return false;
		Dictionary<Byte3, int> health;
		if (!healthByMachine.TryGetValue(machineId, out health))
			healthByMachine[machineId] = health = new Dictionary<Byte3, int>();
		ChunkDamageInfo chunk = block.GetCubeData();
		int left;
		if (!health.TryGetValue(entry.Position, out left))
			left = chunk.totalHealth;
		chunk.damage = System.Math.Min(entry.Size, left);
		chunk.currentHealth = left - chunk.damage;
		damaged.Add(chunk);
		if (chunk.currentHealth > 0)
		{
			health[entry.Position] = chunk.currentHealth;
			cubes.AddDamagedChunk(chunk);
		}
		else
		{
			health.Remove(entry.Position);
			cubes.DestroyCube(entry.Position);
			destroyed.Add(chunk);
		}
		return true;
	}

	/// <summary>
	/// A piece of debris flies off the machine for each chunk, at the machine's speed.
	/// </summary>
	public void SpawnDebris(FasterList<ChunkDamageInfo> chunks, Rigidbody rigidbody, TargetType targetType, int playerId)
	{
		for (int i = 0; i < chunks.Count; i++)
		{
			GameObject debris = GameObjectFactory.Build("CubeDebris");
			debris.transform.position = rigidbody.worldCenterOfMass;
			debris.AddComponent<Rigidbody>().velocity = rigidbody.velocity;
		}
	}
}
