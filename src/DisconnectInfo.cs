using System.Collections.Generic;
using Simulation.Hardware.Weapons;

/// <summary>
/// The cube events of each machine in battle, by target type and machine id.
/// </summary>
internal sealed class DisconnectInfo
{
	readonly Dictionary<TargetType, Dictionary<int, CubeEventSource>> cubeEvents = new Dictionary<TargetType, Dictionary<int, CubeEventSource>>();

	public CubeEventSource GetCubeEvents(TargetType targetType, int machineId)
	{
		return cubeEvents[targetType][machineId];
	}

	public void SetCubeEvents(TargetType targetType, int machineId, CubeEventSource machineCubes)
	{
		Dictionary<int, CubeEventSource> machines;
		if (!cubeEvents.TryGetValue(targetType, out machines))
			cubeEvents[targetType] = machines = new Dictionary<int, CubeEventSource>();
		machines[machineId] = machineCubes;
	}
}
