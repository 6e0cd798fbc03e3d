using Simulation.Hardware.Weapons;
using UnityEngine;

/// <summary>
/// Lets the player hear how a direct weapon's shot went: a hit sound when it struck a cube, a miss
/// sound otherwise.
/// </summary>
internal sealed class WeaponFeedbackService
{
	public void NotifyShootDirectWeapon(TargetType targetType, ChunkInfo firstHit, bool hit, ItemDescriptor weapon, int shooterId, Vector3 origin, Vector3 direction)
	{
		Fabric.EventManager.Instance.PostEvent(AudioFabricEvent.Name(hit ? AudioFabricGameEvents.WeaponHit : AudioFabricGameEvents.WeaponMiss));
	}
}
