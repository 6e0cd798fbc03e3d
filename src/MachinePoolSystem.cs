/// <summary>
/// The local machine's pool system, set up with its body, ticker, object factory and service lifetime.
/// </summary>
internal sealed class MachinePoolSystem
{
	/// <summary>
	/// The machine part the system was set up for.
	/// </summary>
	public UnityEngine.Rigidbody Owner { get; private set; }

	public void Initialize(UnityEngine.Rigidbody body, Svelto.Ticker.ITicker ticker, Svelto.Factories.IGameObjectFactory factory, ServiceLifetimeManager lifetime)
	{
		Owner = body;
	}
}
