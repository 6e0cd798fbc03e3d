using Rewired;
using UnityEngine;

/// <summary>
/// Changes the player's key bindings on the input library's controller maps.
/// </summary>
internal sealed class InputDispatcher
{
	public void RebindKey(int player, ControllerType type, ControllerMap map, ActionElementMap element, KeyCode key)
	{
		map.ReplaceElementMap(element, key);
	}
}
