using UnityEngine;

/// <summary>
/// Turns a tower's colliders on or off.
/// </summary>
internal sealed class TowerColliderSwitch
{
	public void SwitchColliders(bool enabled, GameObject tower)
	{
		foreach (Collider collider in tower.GetComponentsInChildren<Collider>())
			collider.enabled = enabled;
	}
}
