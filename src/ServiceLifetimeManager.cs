using System;

/// <summary>
/// Tells its listeners each time the game's services have started (again).
/// </summary>
internal sealed class ServiceLifetimeManager
{
	Action started = delegate { };

	public void AddListener(Action listener)
	{
		started += listener;
	}

	public void RemoveListener(Action listener)
	{
		started -= listener;
	}

	public void RaiseServicesStarted()
	{
		started();
	}
}
