namespace Simulation.Hardware.Weapons
{
	/// <summary>
	/// Crosshair kinds of weapons.
	/// </summary>
	internal enum CrosshairType
	{
	}
}
