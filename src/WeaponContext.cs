using System;

/// <summary>
/// Runs its actions, in the order added, each time it is dispatched.
/// </summary>
internal sealed class WeaponContext
{
	Action actions = delegate { };

	public void AddAction(Action action)
	{
		actions += action;
	}

	public void RemoveAction(Action action)
	{
		actions -= action;
	}

	public void Dispatch()
	{
		actions();
	}
}
