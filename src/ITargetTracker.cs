/*
 * Declares a legacy component for tracking targets. It holds int limits for targets and locks plus
 * an active count, and float values for lock duration, reacquire delay and current cooldown. Four
 * GameObject-keyed dictionaries hold timers, lock counts, fade times and last-seen values. Each
 * dictionary has its own Add and Remove pair, so a target can be present in any of the four maps
 * independently of the others.
 */
using Simulation;
using Simulation.Hardware.Movement;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Lock-on settings are plain values, while the per-target metrics are keyed by GameObject.
/// </summary>
internal interface ITargetTracker : Svelto.ES.Legacy.IComponent
{
	int GetMaxTargets();
	int GetMaxLocks();
	int GetActiveCount();
	float GetLockDuration();
	float GetReacquireDelay();
	float GetCurrentCooldown();
	Dictionary<UnityEngine.GameObject, float> GetTargetTimers();
	Dictionary<UnityEngine.GameObject, int> GetTargetLockCounts();
	Dictionary<UnityEngine.GameObject, float> GetTargetFadeTimes();
	Dictionary<UnityEngine.GameObject, float> GetTargetLastSeen();
	void SetMaxTargets(int value);
	void SetActiveCount(int value);
	void SetLockDuration(float value);
	void SetReacquireDelay(float value);
	void SetCurrentCooldown(float value);
	void RemoveTargetTimer(UnityEngine.GameObject target);
	void RemoveTargetLockCount(UnityEngine.GameObject target);
	void RemoveTargetFadeTime(UnityEngine.GameObject target);
	void RemoveTargetLastSeen(UnityEngine.GameObject target);
	void AddTargetTimer(UnityEngine.GameObject target, float value);
	void AddTargetLockCount(UnityEngine.GameObject target, int value);
	void AddTargetFadeTime(UnityEngine.GameObject target, float value);
	void AddTargetLastSeen(UnityEngine.GameObject target, float value);
}
