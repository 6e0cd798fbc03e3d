/// <summary>
/// The point a weapon aims at.
/// </summary>
internal struct TargetingData
{
	public UnityEngine.Vector3 aimPoint;
}
