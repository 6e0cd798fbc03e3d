/// <summary>
/// The weapon a rail aims for: its owner and machine, and how its marker is drawn.
/// </summary>
internal interface IRailWeaponComponent
{
	int GetOwnerId();
	int GetMachineId();
	bool IsNormalAligned();
	bool UsesAlternateLayer();
}
