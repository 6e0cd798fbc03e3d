using System;

/// <summary>
/// The loot cubes opened in battle: each opening is told to the listeners with the player who
/// opened it.
/// </summary>
internal sealed class LootCubeEvents : IEventDispatcher
{
	public event Action<int> CubeOpened = delegate { };

	public void Open(int playerId)
	{
		CubeOpened(playerId);
	}
}
