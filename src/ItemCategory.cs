/// <summary>
/// The kinds of item a machine carries.
/// </summary>
internal enum ItemCategory
{
	LaserCannon,
	NanoBeam,
	PlasmaCannon,
	RailGun,
	TeslaRam,
	Aeroflak,
	RocketLauncher,
	Seeker,
	Ion,
	Chaingun
}
