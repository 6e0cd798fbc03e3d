using System;

/// <summary>
/// Tells its listeners which item a machine switched its weapon to.
/// </summary>
internal sealed class WeaponSwitchNotifier
{
	Action<int, ItemDescriptor> onSwitch = delegate { };

	public void AddWeaponSwitchListener(Action<int, ItemDescriptor> listener)
	{
		onSwitch += listener;
	}

	public void RemoveWeaponSwitchListener(Action<int, ItemDescriptor> listener)
	{
		onSwitch -= listener;
	}

	public void SwitchWeapon(int machineId, ItemDescriptor item)
	{
		onSwitch(machineId, item);
	}
}
