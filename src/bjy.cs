using System;

/// <summary>
/// Whether cubes are placed doubled (mirrored), and the listeners of its changes.
/// </summary>
internal sealed class bjy
{
	Action<bool> onChanged = delegate { };

	public void xlq(Action<bool> listener)
	{
		onChanged += listener;
	}

	public void SetDoubled(bool doubled)
	{
		onChanged(doubled);
	}
}
