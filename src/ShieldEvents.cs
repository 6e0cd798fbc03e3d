using System;

/// <summary>
/// The two shield events of the battle, each naming the player whose shield it concerns.
/// </summary>
internal sealed class ShieldEvents
{
	Action<int> onFirst = delegate { };
	Action<int> onSecond = delegate { };

	public void izw(Action<int> listener)
	{
		onFirst += listener;
	}

	public void izx(Action<int> listener)
	{
		onFirst -= listener;
	}

	public void izy(Action<int> listener)
	{
		onSecond += listener;
	}

	public void izz(Action<int> listener)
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
