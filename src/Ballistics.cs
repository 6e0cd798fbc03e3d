using Simulation.Hardware.Weapons;
using UnityEngine;

/// <summary>
/// Casts a weapon's shot through the battle scene.
/// </summary>
internal static class Ballistics
{
	public const string DefaultLayer = "Default";
	public const string AlternateLayer = "Alternate";

	/// <summary>
	/// Where a shot starts, the way it goes and how far it reaches.
	/// </summary>
	internal struct BallisticsRequest
	{
		public Vector3 origin;
		public Vector3 direction;
		public float maxDistance;
	}

	/// <summary>
	/// The battle the shot is cast in: its targets and machines, the layer the shot travels on and
	/// the machine that fires it.
	/// </summary>
	internal struct BallisticsContext
	{
		public TargetObjectRegistry physicsQuery;
		public TargetRegistry stateQuery;
		public IAssetLoader targetLookup;
		public DisconnectInfo entityLookup;
		public string layerName;
		public int machineId;
		public bool ignoreOwner;
	}

	/// <summary>
	/// The nearest collider along the shot within its reach; the hit keeps the given normal when
	/// nothing is hit.
	/// </summary>
	public static bool Cast(ref BallisticsRequest request, ref BallisticsContext context, ref HitResult hit)
	{
		RaycastHit rayHit;
		if (!Physics.Raycast(request.origin, request.direction, out rayHit, request.maxDistance))
			return false;
		hit.point = rayHit.point;
		hit.normal = rayHit.normal;
		return true;
	}
}
