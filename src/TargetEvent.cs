using Simulation.Hardware.Weapons;

/// <summary>
/// A change to a target in battle: which target it is.
/// </summary>
internal struct TargetEvent
{
	public TargetType targetType;
	public int targetId;
}
