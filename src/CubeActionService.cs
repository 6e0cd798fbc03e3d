using System;

/// <summary>
/// Tells listeners of each player action: the two numbers the action carries.
/// </summary>
internal sealed class CubeActionService
{
	Action<int, int> onAction = delegate { };

	public void AddActionListener(Action<int, int> listener)
	{
		onAction += listener;
	}

	public void RemoveActionListener(Action<int, int> listener)
	{
		onAction -= listener;
	}

	public void DispatchAction(int first, int second)
	{
		onAction(first, second);
	}
}
