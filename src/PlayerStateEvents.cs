using System;

/// <summary>
/// Tells listeners each change of the local player's state: true when it turns on, false when it
/// turns off.
/// </summary>
internal sealed class PlayerStateEvents
{
	Action<bool> onStateChanged = delegate { };

	public void AddStateChangedListener(Action<bool> listener)
	{
		onStateChanged += listener;
	}

	public void RemoveStateChangedListener(Action<bool> listener)
	{
		onStateChanged -= listener;
	}

	public void Dispatch(bool state)
	{
		onStateChanged(state);
	}
}
