/// <summary>
/// The local player's weapon aiming ray.
/// </summary>
internal sealed class PlayerWeaponRaycast : WeaponRaycast
{
}
