using System;
using System.Collections.Generic;
using Simulation.Hardware.Weapons;
using Svelto.ECS;

/// <summary>
/// Keeps the weapons each player owns and the last shot each player fired; a shot fires every
/// weapon its player owns, which raises each weapon's shot event with the weapon's id.
/// </summary>
internal sealed class WeaponUsageTracker : INodesEngine
{
	readonly Dictionary<int, List<IOwnedWeaponWeaponDataComponentsNode>> weaponsByOwner = new Dictionary<int, List<IOwnedWeaponWeaponDataComponentsNode>>();
	readonly Dictionary<int, ItemDropState> lastShots = new Dictionary<int, ItemDropState>();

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
	/// The shot's slot is the player that fired it.
	/// </summary>
	public void SetWeaponState(ItemDropState shot, TargetType targetType)
	{
		lastShots[shot.Slot] = shot;
		List<IOwnedWeaponWeaponDataComponentsNode> weapons;
		if (!weaponsByOwner.TryGetValue(shot.Slot, out weapons))
			return;
		foreach (IOwnedWeaponWeaponDataComponentsNode weapon in weapons.ToArray())
		{
			int id = weapon.ID;
			weapon.weaponBaseComponent.DestroyedDispatcher().Dispatch(ref id);
		}
	}
}
