namespace Simulation.StaticData
{
	/// <summary>
	/// The combat stats of AI bots: their power pool and how fast it refills.
	/// </summary>
	internal interface IReadOnlyDynamicCombatStats
	{
		float MaxPower { get; }
		float ShieldRegenerationPerSecond { get; }
	}
}
