/// <summary>
/// The local machine's effects system, set up with its body, ticker, effects detail, object factory and service lifetime.
/// </summary>
internal sealed class MachineEffectsSystem
{
	/// <summary>
	/// The machine part the system was set up for.
	/// </summary>
	public UnityEngine.Rigidbody Owner { get; private set; }

	public void Initialize(UnityEngine.Rigidbody body, Svelto.Ticker.ITicker ticker, float detail, Svelto.Factories.IGameObjectFactory factory, ServiceLifetimeManager lifetime)
	{
		Owner = body;
	}
}
