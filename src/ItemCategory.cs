/// <summary>
/// The kinds of item a machine carries; NotAWeapon for items that are no weapon.
/// </summary>
internal enum ItemCategory
{
	NotAWeapon,
	LaserCannon,
	Chaingun,
	PlasmaCannon,
	RailGun,
	NanoBeam,
	TeslaRam,
	RocketLauncher,
	Seeker,
	Ion,
	Aeroflak
}
