using System;
using System.Collections.Generic;
using Simulation.Hardware.Weapons;
using Svelto.ECS;
using Svelto.IoC;

/// <summary>
/// Keeps the weapons each player owns and follows each player's shots. A shot fires every weapon
/// its player owns, which raises each weapon's shot event with the weapon's id; the players a shot
/// hits go to its shooter's target tracker, and when the local player starts hitting targets the
/// battle server hears of the lock-on.
/// </summary>
internal sealed class WeaponUsageTracker : INodesEngine
{
	readonly Dictionary<int, List<IOwnedWeaponWeaponDataComponentsNode>> weaponsByOwner = new Dictionary<int, List<IOwnedWeaponWeaponDataComponentsNode>>();
	readonly Dictionary<int, TargetTracker> trackers = new Dictionary<int, TargetTracker>();

	[Inject]
	internal TargetRegistry Targets { private get; set; }

	[Inject]
	internal IAssetLoader Machines { private get; set; }

	[Inject]
	internal CommandFactory Commands { private get; set; }

	public Type[] AcceptedNodes()
	{
		return new Type[] { typeof(IOwnedWeaponWeaponDataComponentsNode) };
	}

	public void Add(INode obj)
	{
		IOwnedWeaponWeaponDataComponentsNode weapon = (IOwnedWeaponWeaponDataComponentsNode)obj;
		List<IOwnedWeaponWeaponDataComponentsNode> weapons;
		if (!weaponsByOwner.TryGetValue(weapon.ownerInfoComponent.getOwner(), out weapons))
			weaponsByOwner[weapon.ownerInfoComponent.getOwner()] = weapons = new List<IOwnedWeaponWeaponDataComponentsNode>();
		weapons.Add(weapon);
	}

	public void Remove(INode obj)
	{
		IOwnedWeaponWeaponDataComponentsNode weapon = (IOwnedWeaponWeaponDataComponentsNode)obj;
		List<IOwnedWeaponWeaponDataComponentsNode> weapons;
		if (weaponsByOwner.TryGetValue(weapon.ownerInfoComponent.getOwner(), out weapons))
			weapons.Remove(weapon);
	}

	/// <summary>
	/// The shot's slot is the player that fired it; its hits name the machines they struck.
	/// </summary>
	public void SetWeaponState(ItemDropState shot, TargetType targetType)
	{
		List<IOwnedWeaponWeaponDataComponentsNode> weapons;
		if (weaponsByOwner.TryGetValue(shot.Slot, out weapons))
		{
			foreach (IOwnedWeaponWeaponDataComponentsNode weapon in weapons.ToArray())
			{
				int id = weapon.ID;
				weapon.weaponBaseComponent.DestroyedDispatcher().Dispatch(ref id);
			}
		}
		TargetTracker tracker = Tracker(shot);
		HashSet<int> hit = new HashSet<int>();
		foreach (ChunkInfo entry in shot.Entries)
			if (hit.Add(entry.Id))
				tracker.RegisterTarget(Machines.GetPlayerId(targetType, entry.Id));
		tracker.Evaluate(shot.GetElapsed());
	}

	TargetTracker Tracker(ItemDropState shot)
	{
		TargetTracker tracker;
		if (!trackers.TryGetValue(shot.Slot, out tracker))
		{
			trackers[shot.Slot] = tracker = new TargetTracker(Targets, shot.Slot, shot.Position, shot.GetElapsed() * 1000f);
			tracker.OnTargetLost = delegate { };
		}
		tracker.OnTargetAcquired = shooterId => LockOn(shooterId, shot.Descriptor);
		return tracker;
	}

	void LockOn(int shooterId, ItemDescriptor weapon)
	{
		if (Targets.IsLocalPlayer(TargetType.Player, shooterId))
			Commands.Build<LockOnNotificationCommand>().Inject(new ItemSnapshot((int)weapon.itemSize, 0, shooterId, new Byte3(), weapon.itemCategory)).Execute();
	}
}
