/// <summary>
/// Where a ballistic cast hit, and the surface normal there.
/// </summary>
internal struct HitResult
{
	public UnityEngine.Vector3 point;
	public UnityEngine.Vector3 normal;
}
