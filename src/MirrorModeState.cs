using System;

/// <summary>
/// Whether cubes are placed doubled (mirrored), and the listeners of its changes.
/// </summary>
internal sealed class MirrorModeState
{
	Action<bool> onChanged = delegate { };

	public void AddDoubledListener(Action<bool> listener)
	{
		onChanged += listener;
	}

	public void SetDoubled(bool doubled)
	{
		onChanged(doubled);
	}
}
