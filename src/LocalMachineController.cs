using Simulation.Hardware.Movement;
using UnityEngine;

/// <summary>
/// Controller of a machine this client simulates, the local player's or an AI's. Each frame it
/// takes what the input asks (nothing while input is off or the machine is stunned); each physics
/// step it turns that into drive forces on the machine's wheels. Its machine's leg steps play its
/// step sound.
/// </summary>
internal sealed class LocalMachineController : MachineController
{
	readonly AudioFabricGameEvents stepSound;
	readonly PhysicsSettingsProvider physicsSettings;
	bool stunned;
	float forward;
	float turn;

	public LocalMachineController(GameObject machine, DisconnectInfo cubeEvents, MachineInputWrapperBase input, AudioFabricGameEvents stepSound, PhysicsSettingsProvider physicsSettings, MachineStunObserver stuns) : this(machine, cubeEvents, input, stepSound, stuns)
	{
		this.physicsSettings = physicsSettings;
	}

	public LocalMachineController(GameObject machine, DisconnectInfo cubeEvents, MachineInputWrapperBase input, AudioFabricGameEvents stepSound, MachineStunObserver stuns) : base(machine, cubeEvents, input)
	{
		this.stepSound = stepSound;
		stuns.AddAction(OnMachineStunned);
	}

	void OnMachineStunned(ref MachineStunnedData stunData)
	{
		if (stunData.machineId == machineId)
			stunned = stunData.isStunned;
	}

	public override void Tick(float deltaTime)
	{
		bool driven = inputEnabled && !stunned;
		forward = driven ? input.forwardAxis : 0f;
		turn = driven ? input.horizontalAxis : 0f;
	}

	/// <summary>
	/// The forward input accelerates the machine by each wheel's acceleration, shared between the
	/// wheels; e.g. full input on a 100 kg machine with two wheels of acceleration 5 asks 250 N of
	/// each wheel. A wheel asks no more than brings the machine to its top speed this step. The
	/// turn input pushes the wheels with the centre of mass on their right forward and the others
	/// back, by their acceleration, so a turn of +1 turns the machine right.
	/// </summary>
	public override void PhysicsTick(float deltaTime)
	{
		Rigidbody body = machine.GetComponent<Rigidbody>();
		WheelPartComponentImplementor[] wheels = machine.GetComponentsInChildren<WheelPartComponentImplementor>();
		float speed = Vector3.Dot(body.velocity, machine.transform.forward) * Mathf.Sign(forward);
		foreach (WheelPartComponentImplementor wheel in wheels)
		{
			wheel.stopped = forward == 0f && turn == 0f;
			wheel.turning = turn != 0f;
			float drive = forward * Mathf.Min(wheel.acceleration, Mathf.Max(0f, wheel.maxSpeed - speed) / deltaTime);
			float steer = wheel.machineSide == MachineSide.Right ? turn : wheel.machineSide == MachineSide.Left ? -turn : 0f;
			wheel.pendingForce += machine.transform.forward * ((drive + steer * wheel.acceleration) * body.mass / wheels.Length);
		}
	}

	public override void OnOwnLegStep(CubeMechLeg leg)
	{
		Fabric.EventManager.Instance.PostEvent(AudioFabricEvent.Name(stepSound));
	}

	public override void OnLegStep(CubeMechLeg leg)
	{
		Fabric.EventManager.Instance.PostEvent(AudioFabricEvent.Name(stepSound));
	}
}
