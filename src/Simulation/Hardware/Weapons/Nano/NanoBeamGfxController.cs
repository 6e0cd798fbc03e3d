namespace Simulation.Hardware.Weapons.Nano
{
	/// <summary>
	/// Draws a nano weapon's healing beam.
	/// </summary>
	internal sealed class NanoBeamGfxController
	{
	}
}
