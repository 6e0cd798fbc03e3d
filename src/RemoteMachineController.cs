using UnityEngine;

/// <summary>
/// Controller of a machine another player drives: that player's client simulates it, so this one
/// only keeps its input.
/// </summary>
internal sealed class RemoteMachineController : MachineController
{
	public RemoteMachineController(GameObject machine, DisconnectInfo cubeEvents, MachineInputWrapperRemoteClient input) : base(machine, cubeEvents, input)
	{
	}
}
