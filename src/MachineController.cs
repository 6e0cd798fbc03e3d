using UnityEngine;

/// <summary>
/// Drives one spawned machine from its input. The registry ticks it each frame and each physics
/// step, switches its input on or off, and hands it the machine's mech-leg events.
/// </summary>
internal abstract class MachineController
{
	protected readonly GameObject machine;
	protected readonly DisconnectInfo cubeEvents;
	protected readonly MachineInputWrapperBase input;
	protected int machineId;
	protected bool inputEnabled = true;

	protected MachineController(GameObject machine, DisconnectInfo cubeEvents, MachineInputWrapperBase input)
	{
		this.machine = machine;
		this.cubeEvents = cubeEvents;
		this.input = input;
	}

	/// <summary>
	/// Binds the controller to the machine's id.
	/// </summary>
	public void SetMachineId(int machineId)
	{
		this.machineId = machineId;
	}

	/// <summary>
	/// The per-frame tick.
	/// </summary>
	public virtual void Tick(float deltaTime)
	{
	}

	/// <summary>
	/// The physics tick.
	/// </summary>
	public virtual void PhysicsTick(float deltaTime)
	{
	}

	/// <summary>
	/// Switches the machine's input on or off.
	/// </summary>
	public void SetInputEnabled(bool enabled)
	{
		inputEnabled = enabled;
	}

	/// <summary>
	/// Drops the input given so far.
	/// </summary>
	public void ClearInput()
	{
		input.Clear();
	}

	/// <summary>
	/// A leg of this machine stepped; the registry has checked it is this machine's.
	/// </summary>
	public virtual void OnOwnLegStep(CubeMechLeg leg)
	{
	}

	/// <summary>
	/// A leg stepped that may be this machine's.
	/// </summary>
	public virtual void OnLegStep(CubeMechLeg leg)
	{
	}
}
