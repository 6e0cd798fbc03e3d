/// <summary>
/// The aiming ray of a machine's weapons.
/// </summary>
internal class WeaponRaycast : UnityEngine.MonoBehaviour
{
}
