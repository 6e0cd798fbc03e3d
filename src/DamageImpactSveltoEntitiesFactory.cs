using Svelto.Factories;
using Svelto.IoC;
using UnityEngine;

/// <summary>
/// Builds the impact effects of shots on hard points.
/// </summary>
internal sealed class DamageImpactSveltoEntitiesFactory
{
	[Inject]
	internal IGameObjectFactory GameObjectFactory { private get; set; }

	/// <summary>
	/// The impact sits on the hard point at the hit, facing the way the hard point faces, and moves
	/// with it.
	/// </summary>
	public GameObject SpawnImpact(DescriptorNodeHit node, ref Vector3 forward, ref Vector3 hitPoint)
	{
		GameObject impact = GameObjectFactory.Build("WeaponImpact");
		impact.transform.parent = node._hardPointNodes.T;
		impact.transform.position = hitPoint;
		impact.transform.rotation = Quaternion.LookRotation(forward, Vector3.up);
		return impact;
	}
}
