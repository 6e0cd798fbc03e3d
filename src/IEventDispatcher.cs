using System;

/// <summary>
/// Tells who opens a loot cube in battle, by player id.
/// </summary>
internal interface IEventDispatcher
{
	event Action<int> CubeOpened;
}
