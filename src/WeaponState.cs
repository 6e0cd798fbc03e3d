/// <summary>
/// The state of an entity's weapons.
/// </summary>
internal interface WeaponState
{
}
