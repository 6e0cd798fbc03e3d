using UnityEngine;

/// <summary>
/// Drives one spawned machine from its input. The registry ticks it each frame and each physics
/// step, switches its input on or off, and hands it the machine's mech-leg events.
/// </summary>
internal abstract class aad
{
	protected readonly GameObject machine;
	protected readonly DisconnectInfo cubeEvents;
	protected readonly aqp input;
	protected int machineId;
	protected bool inputEnabled = true;

	protected aad(GameObject machine, DisconnectInfo cubeEvents, aqp input)
	{
		this.machine = machine;
		this.cubeEvents = cubeEvents;
		this.input = input;
	}

	/// <summary>
	/// Binds the controller to the machine's id.
	/// </summary>
	public void met(int machineId)
	{
		this.machineId = machineId;
	}

	/// <summary>
	/// The per-frame tick.
	/// </summary>
	public virtual void __nd56982fc2a9c029d0f11e464(float deltaTime)
	{
	}

	/// <summary>
	/// The physics tick.
	/// </summary>
	public virtual void __na51582a62ef1100f3f8607b7(float deltaTime)
	{
	}

	/// <summary>
	/// Switches the machine's input on or off.
	/// </summary>
	public void __nc9defce379426cfe5c6dfb99(bool enabled)
	{
		inputEnabled = enabled;
	}

	/// <summary>
	/// Drops the input given so far.
	/// </summary>
	public void __nca661b94582a06519d0312db()
	{
		input.Clear();
	}

	/// <summary>
	/// A leg of this machine stepped; the registry has checked it is this machine's.
	/// </summary>
	public virtual void __nd985e1f2d975c762918ea32e(CubeMechLeg leg)
	{
	}

	/// <summary>
	/// A leg stepped that may be this machine's.
	/// </summary>
	public virtual void __nc543c613039b7e862823bd9e(CubeMechLeg leg)
	{
	}
}
