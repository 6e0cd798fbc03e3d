/// <summary>
/// A shot that hit a hard point: the hit object's instance id, the surface normal and the point.
/// </summary>
internal struct HardPointHitInfo
{
	public readonly int instanceId;
	public readonly UnityEngine.Vector3 normal;
	public readonly UnityEngine.Vector3 position;

	public HardPointHitInfo(int instanceId, UnityEngine.Vector3 normal, UnityEngine.Vector3 position)
	{
		this.instanceId = instanceId;
		this.normal = normal;
		this.position = position;
	}
}
