/// <summary>
/// The local machine's input system, set up with its body, input, ticker and stun events.
/// </summary>
internal sealed class bad
{
	/// <summary>
	/// The machine part the system was set up for.
	/// </summary>
	public UnityEngine.Rigidbody Owner { get; private set; }

	public void ulr(UnityEngine.Rigidbody body, MachineInputWrapper input, Svelto.Ticker.ITicker ticker, ec stuns)
	{
		Owner = body;
	}
}
