/// <summary>
/// Follows a weapon slot's active state through its switch.
/// </summary>
internal sealed class WeaponHandler
{
	public IWeaponSwitch Switch;
}

/// <summary>
/// Switches a weapon's parts on and off.
/// </summary>
internal interface IWeaponSwitch
{
	void SetActive(bool active);
}
