// Stand-in for Rewired's controller maps: a map ties actions to elements (keys here); replacing an element's key rebinds its action.
using UnityEngine;

namespace Rewired
{
	public enum ControllerType
	{
		Keyboard,
		Mouse,
		Joystick
	}

	public sealed class ActionElementMap
	{
		public int actionId;

		public KeyCode keyCode { get; internal set; }
	}

	public sealed class ControllerMap
	{
		public void ReplaceElementMap(ActionElementMap element, KeyCode keyCode)
		{
			element.keyCode = keyCode;
		}
	}
}
