/// <summary>
/// The game's audio events.
/// </summary>
internal enum AudioFabricGameEvents
{
	/// <summary>
	/// Values count from zero in declaration order, so inserting or reordering members renumbers
	/// every member after it.
	/// </summary>
	SubMenuSwap,
	CubeRotate,
	MechLegStep,
	MechLegStepAi,
	WeaponSwitch_Laser,
	WeaponSwitch_Nano,
	WeaponSwitch_Plasma,
	WeaponSwitch_Rail,
	WeaponSwitch_Tesla,
	WeaponSwitch_AeroFlak,
	WeaponSwitch_RocketLauncher,
	WeaponSwitch_Seeker,
	WeaponSwitch_IonDistorter,
	WeaponSwitch_ChainGun,
	WeaponHit,
	WeaponMiss,
	FusionTowerRebuild
}
