/*
 * Holds the mutable targeting state behind ITargetTracker: limits, timings, the active count, a
 * cooldown and four per-target tables keyed by GameObject. It applies no logic of its own. The
 * getters hand out the dictionary fields themselves, so callers edit the shared tables directly.
 */
using System.Collections.Generic;
using UnityEngine;

internal sealed class TargetTrackingComponent : Svelto.ES.Legacy.IComponent, ITargetTracker
{
	int activeCount;
	float currentCooldown;
	/// <summary>
	/// Defaults are two targets, three locks, and ten for both lock duration and reacquire delay;
	/// maxLocks has no setter, so it stays three.
	/// </summary>
	int maxTargets = 2;
	int maxLocks = 3;
	float lockDuration = 10f;
	float reacquireDelay = 10f;
	/// <summary>
	/// The four tables are independent, so adding or removing a target in one leaves the others
	/// untouched.
	/// </summary>
	Dictionary<GameObject, float> targetTimers = new Dictionary<GameObject, float>();
	Dictionary<GameObject, int> targetLockCounts = new Dictionary<GameObject, int>();
	Dictionary<GameObject, float> targetFadeTimes = new Dictionary<GameObject, float>();
	Dictionary<GameObject, float> targetLastSeen = new Dictionary<GameObject, float>();

	public int GetMaxTargets()
	{
		return maxTargets;
	}

	public int GetMaxLocks()
	{
		return maxLocks;
	}

	public int GetActiveCount()
	{
		return activeCount;
	}

	public float GetLockDuration()
	{
		return lockDuration;
	}

	public float GetReacquireDelay()
	{
		return reacquireDelay;
	}

	public float GetCurrentCooldown()
	{
		return currentCooldown;
	}

	public Dictionary<GameObject, float> GetTargetTimers()
	{
		return targetTimers;
	}

	public Dictionary<GameObject, int> GetTargetLockCounts()
	{
		return targetLockCounts;
	}

	public Dictionary<GameObject, float> GetTargetFadeTimes()
	{
		return targetFadeTimes;
	}

	public Dictionary<GameObject, float> GetTargetLastSeen()
	{
		return targetLastSeen;
	}

	public void SetMaxTargets(int value)
	{
		maxTargets = value;
	}

	public void SetActiveCount(int value)
	{
		activeCount = value;
	}

	public void SetLockDuration(float value)
	{
		lockDuration = value;
	}

	public void SetReacquireDelay(float value)
	{
		reacquireDelay = value;
	}

	public void SetCurrentCooldown(float value)
	{
		currentCooldown = value;
	}

	public void RemoveTargetTimer(GameObject target)
	{
		targetTimers.Remove(target);
	}

	public void RemoveTargetLockCount(GameObject target)
	{
		targetLockCounts.Remove(target);
	}

	public void RemoveTargetFadeTime(GameObject target)
	{
		targetFadeTimes.Remove(target);
	}

	public void RemoveTargetLastSeen(GameObject target)
	{
		targetLastSeen.Remove(target);
	}

	/// <summary>
	/// Dictionary.Add throws if the target already has an entry, so callers must remove an existing
	/// entry before adding it again; the Remove methods do nothing for an absent target.
	/// </summary>
	public void AddTargetTimer(GameObject target, float value)
	{
		targetTimers.Add(target, value);
	}

	public void AddTargetLockCount(GameObject target, int value)
	{
		targetLockCounts.Add(target, value);
	}

	public void AddTargetFadeTime(GameObject target, float value)
	{
		targetFadeTimes.Add(target, value);
	}

	public void AddTargetLastSeen(GameObject target, float value)
	{
		targetLastSeen.Add(target, value);
	}
}
