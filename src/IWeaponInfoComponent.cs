/// <summary>
/// What one shot of the weapon is worth.
/// </summary>
internal interface IWeaponInfoComponent
{
	float GetShotValue();
}
