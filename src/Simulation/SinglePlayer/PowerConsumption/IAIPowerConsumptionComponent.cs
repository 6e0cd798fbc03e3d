namespace Simulation.SinglePlayer.PowerConsumption
{
	/// <summary>
	/// An AI bot's power pool and what one shot of its weapon takes from it.
	/// </summary>
	internal interface IAIPowerConsumptionComponent
	{
		float power { get; set; }
		float currentWeaponPowerConsumption { get; set; }
	}
}
