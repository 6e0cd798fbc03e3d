/// <summary>
/// The local machine's input system, set up with its body, input, ticker and stun events.
/// </summary>
internal sealed class MachineInputSystem
{
	/// <summary>
	/// The machine part the system was set up for.
	/// </summary>
	public UnityEngine.Rigidbody Owner { get; private set; }

	public void Initialize(UnityEngine.Rigidbody body, MachineInputWrapper input, Svelto.Ticker.ITicker ticker, MachineStunObserver stuns)
	{
		Owner = body;
	}
}
