using UnityEngine;

/// <summary>
/// A mech leg cube.
/// </summary>
internal sealed class CubeMechLeg : MonoBehaviour
{
	public Transform T
	{
		get { return transform; }
	}
}
