namespace Simulation.SinglePlayer.PowerConsumption
{
	/// <summary>
	/// Holds an AI bot's power pool.
	/// </summary>
	internal sealed class AIPowerConsumptionComponent : IAIPowerConsumptionComponent
	{
		public float power { get; set; }
		public float currentWeaponPowerConsumption { get; set; }
	}
}
