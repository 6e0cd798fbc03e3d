/// <summary>
/// The local machine's physics system, set up with its object, ticker, physics settings and stun events.
/// </summary>
internal sealed class MachinePhysicsSystem
{
	/// <summary>
	/// The machine part the system was set up for.
	/// </summary>
	public UnityEngine.GameObject Owner { get; private set; }

	public void Initialize(UnityEngine.GameObject machine, Svelto.Ticker.ITicker ticker, PhysicsSettingsProvider physics, MachineStunObserver stuns)
	{
		Owner = machine;
	}
}
