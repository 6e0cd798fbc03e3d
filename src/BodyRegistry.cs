using Simulation.Hardware.Weapons;

/// <summary>
/// The rigidbodies of machines.
/// </summary>
internal interface BodyRegistry
{
	UnityEngine.Rigidbody GetRigidbody(TargetType targetType, int machineId);
}
