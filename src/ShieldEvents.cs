using System;

/// <summary>
/// The two shield events of the battle, each naming the player whose shield it concerns.
/// </summary>
internal sealed class ShieldEvents
{
	Action<int> onFirst = delegate { };
	Action<int> onSecond = delegate { };

	public void AddFirstEventListener(Action<int> listener)
	{
		onFirst += listener;
	}

	public void RemoveFirstEventListener(Action<int> listener)
	{
		onFirst -= listener;
	}

	public void AddSecondEventListener(Action<int> listener)
	{
		onSecond += listener;
	}

	public void RemoveSecondEventListener(Action<int> listener)
	{
		onSecond -= listener;
	}

	public void DispatchFirst(int playerId)
	{
		onFirst(playerId);
	}

	public void DispatchSecond(int playerId)
	{
		onSecond(playerId);
	}
}
