namespace Simulation.Hardware.Weapons
{
	/// <summary>
	/// How a weapon is mounted on its machine.
	/// </summary>
	internal enum MountMode
	{
	}
}
