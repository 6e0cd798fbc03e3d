/// <summary>
/// Where the last shot hit a weapon's hard point; the hit dispatcher sends it with the weapon's id.
/// </summary>
internal interface HardPointHitData
{
	UnityEngine.Vector3 GetHitPoint();
}
