namespace Simulation.Hardware.Weapons
{
	/// <summary>
	/// What a weapon can hit.
	/// </summary>
	internal enum TargetType
	{
		Player,
		TeamBase,
		FusionTower,
		FusionShield
	}
}
