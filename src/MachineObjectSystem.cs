/// <summary>
/// The local machine's object system, set up with its object, ticker and stun events.
/// </summary>
internal sealed class MachineObjectSystem
{
	/// <summary>
	/// The machine part the system was set up for.
	/// </summary>
	public UnityEngine.GameObject Owner { get; private set; }

	public void Initialize(UnityEngine.GameObject machine, Svelto.Ticker.ITicker ticker, MachineStunObserver stuns)
	{
		Owner = machine;
	}
}
