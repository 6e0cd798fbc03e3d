namespace Simulation.StaticData
{
	/// <summary>
	/// The AI combat stats as the single-player server sends them.
	/// </summary>
	internal sealed class DynamicCombatStats : IReadOnlyDynamicCombatStats
	{
		public DynamicCombatStats(float maxPower, float shieldRegenerationPerSecond)
		{
			MaxPower = maxPower;
			ShieldRegenerationPerSecond = shieldRegenerationPerSecond;
		}

		public float MaxPower { get; private set; }
		public float ShieldRegenerationPerSecond { get; private set; }
	}
}
