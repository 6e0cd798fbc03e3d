using System;

/// <summary>
/// Tells listeners of each player action: the two numbers the action carries.
/// </summary>
internal sealed class CubeActionService
{
	Action<int, int> onAction = delegate { };

	public void __n01f67f3e153cba9e8c740acd(Action<int, int> listener)
	{
		onAction += listener;
	}

	public void __n10f20e0def002a6ceb1a5263(Action<int, int> listener)
	{
		onAction -= listener;
	}

	public void DispatchAction(int first, int second)
	{
		onAction(first, second);
	}
}
