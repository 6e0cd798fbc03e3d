using System;
using System.Collections.Generic;
using Simulation.Hardware.Weapons;

/// <summary>
/// The health of each target in the battle and the damage dealt to it. A target joins at its full
/// health; damage comes as a negative amount that lowers the health, and listeners hear of it
/// once the health is lowered. Each player's maximum health is told to its listeners as it is set.
/// </summary>
internal sealed class DamageRegistry
{
	readonly Dictionary<KeyValuePair<TargetType, int>, int> health = new Dictionary<KeyValuePair<TargetType, int>, int>();
	readonly Dictionary<KeyValuePair<TargetType, int>, int> fullHealth = new Dictionary<KeyValuePair<TargetType, int>, int>();
	Action<int, int, int, TargetType> onDamageDealt = delegate { };
	Action<TargetEvent, int> onTargetAdded = delegate { };
	Action<TargetType, int, int, float> onTargetDamaged = delegate { };
	Action<int, int> onMaxHealthSet = delegate { };

	public void Subscribe(Action<int, int> listener)
	{
		onMaxHealthSet += listener;
	}

	public void Unsubscribe(Action<int, int> listener)
	{
		onMaxHealthSet -= listener;
	}

	public void SetMaxHealth(int playerId, int maxHealth)
	{
		onMaxHealthSet(playerId, maxHealth);
	}

	public void RegisterDamageDealtListener(Action<int, int, int, TargetType> listener)
	{
		onDamageDealt += listener;
	}

	public void UnregisterDamageDealtListener(Action<int, int, int, TargetType> listener)
	{
		onDamageDealt -= listener;
	}

	public void RegisterTargetAddedListener(Action<TargetEvent, int> listener)
	{
		onTargetAdded += listener;
	}

	public void UnregisterTargetAddedListener(Action<TargetEvent, int> listener)
	{
		onTargetAdded -= listener;
	}

	public void RegisterDamageListener(Action<TargetType, int, int, float> listener)
	{
		onTargetDamaged += listener;
	}

	public void UnregisterDamageListener(Action<TargetType, int, int, float> listener)
	{
		onTargetDamaged -= listener;
	}

	/// <summary>
	/// The target's health left, as a fraction of its full health.
	/// </summary>
	public float GetHealthFraction(TargetType targetType, int targetId)
	{
		KeyValuePair<TargetType, int> key = new KeyValuePair<TargetType, int>(targetType, targetId);
		return (float)health[key] / fullHealth[key];
	}

	public void AddTarget(TargetType targetType, int targetId, int targetHealth)
	{
		KeyValuePair<TargetType, int> key = new KeyValuePair<TargetType, int>(targetType, targetId);
		health[key] = targetHealth;
		fullHealth[key] = targetHealth;
		onTargetAdded(new TargetEvent(targetId, 0, false, targetType, null, null), targetHealth);
	}

	/// <summary>
	/// Damage to a player goes to the damage listeners with the attacker, the player, the damage
	/// and the target type; damage to any target goes to the target's listeners with its type and
	/// id, the damage and the health left as a fraction.
	/// </summary>
	public void ReportDamage(int attackerId, TargetType targetType, int targetId, int damage)
	{
		health[new KeyValuePair<TargetType, int>(targetType, targetId)] += damage;
		if (targetType == TargetType.Player)
			onDamageDealt(attackerId, targetId, damage, targetType);
		onTargetDamaged(targetType, targetId, damage, GetHealthFraction(targetType, targetId));
	}
}
