/// <summary>
/// The state of a weapon.
/// </summary>
internal class WeaponState2
{
}
