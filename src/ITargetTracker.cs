using Simulation;
using Simulation.Hardware.Movement;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Targets are tracked by int id, while the per-target metrics are keyed by GameObject.
/// </summary>
internal interface ITargetTracker : Svelto.ES.Legacy.IComponent
{
	int GetCurrentTargetId();
	int GetPreviousTargetId();
	int GetLockedTargetId();
	float GetLockTime();
	float GetLockRange();
	float GetTrackRange();
	Dictionary<UnityEngine.GameObject, float> GetTargetTimes();
	Dictionary<UnityEngine.GameObject, int> GetTargetCounts();
	Dictionary<UnityEngine.GameObject, float> GetTargetDistances();
	Dictionary<UnityEngine.GameObject, float> GetTargetAngles();
	void SetCurrentTargetId(int targetId);
	void SetPreviousTargetId(int targetId);
	void SetLockTime(float lockTime);
	void SetLockRange(float range);
	void SetTrackRange(float range);
	/// <summary>
	/// Each of the four per-target maps has its own Remove call, so dropping a target takes all
	/// four.
	/// </summary>
	void RemoveTargetTime(UnityEngine.GameObject target);
	void RemoveTargetCount(UnityEngine.GameObject target);
	void RemoveTargetDistance(UnityEngine.GameObject target);
	void RemoveTargetAngle(UnityEngine.GameObject target);
	void SetTargetTime(UnityEngine.GameObject target, float time);
	void SetTargetCount(UnityEngine.GameObject target, int count);
	void SetTargetDistance(UnityEngine.GameObject target, float distance);
	void SetTargetAngle(UnityEngine.GameObject target, float angle);
}
