using Simulation.Hardware.Weapons;

/// <summary>
/// The entities of each target type that still count in battle.
/// </summary>
internal interface EntityValidator
{
	bool IsAlive(TargetType targetType, int id);
	void Invalidate(TargetType targetType, int id);
}
