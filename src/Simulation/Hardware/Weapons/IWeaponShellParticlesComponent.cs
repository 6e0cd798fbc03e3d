namespace Simulation.Hardware.Weapons
{
	/// <summary>
	/// The particles of the shells a weapon ejects.
	/// </summary>
	internal interface IWeaponShellParticlesComponent
	{
	}
}
