// Stand-in for Rewired's controller maps: a map ties actions to elements (keys here); replacing an element's key rebinds its action.
using System.Collections.Generic;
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
		public readonly ControllerType controllerType;
		readonly List<ActionElementMap> elements = new List<ActionElementMap>();

		/// <summary>
		/// A map of this controller type with an element for each action, on no key.
		/// </summary>
		public ControllerMap(ControllerType controllerType, params int[] actionIds)
		{
			this.controllerType = controllerType;
			foreach (int actionId in actionIds)
				elements.Add(new ActionElementMap { actionId = actionId });
		}

		public IEnumerable<ActionElementMap> AllMaps
		{
			get { return elements; }
		}

		public void ReplaceElementMap(ActionElementMap element, KeyCode keyCode)
		{
			element.keyCode = keyCode;
		}
	}
}
