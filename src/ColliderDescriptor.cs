using UnityEngine;

/// <summary>
/// A collider as the spatial tree sees it: its bounds and the layers it is on.
/// </summary>
internal struct ColliderDescriptor
{
	public Bounds Bounds;
	public bool m_IsGroundLayer;
	public bool m_IsGarageLayer;
	public bool Liberty;
	public bool Overview;
}
