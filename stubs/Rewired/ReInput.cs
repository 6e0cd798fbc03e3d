// Stand-in for Rewired, the input library: players whose actions (buttons by name, axes by action id) a test or the host presses and releases, each with a keyboard map of the game's rebindable actions.
using System.Collections.Generic;
using UnityEngine;

namespace Rewired
{
	public static class ReInput
	{
		public static readonly PlayerHelper players = new PlayerHelper();
	}

	public sealed class PlayerHelper
	{
		readonly Dictionary<int, Player> byId = new Dictionary<int, Player>();

		public Player GetPlayer(int playerId)
		{
			Player player;
			if (!byId.TryGetValue(playerId, out player))
				byId[playerId] = player = new Player();
			return player;
		}
	}

	/// <summary>
	/// A press or release made between frames shows in the next frame: GetButtonDown and
	/// GetButtonUp are true for that one frame. An axis keeps the value last set.
	/// </summary>
	public sealed class Player
	{
		readonly Dictionary<string, int> downFrames = new Dictionary<string, int>();
		readonly Dictionary<string, int> upFrames = new Dictionary<string, int>();
		readonly Dictionary<int, float> axes = new Dictionary<int, float>();

		public readonly ControllerHelper controllers = new ControllerHelper();

		public bool GetButtonDown(string actionName)
		{
			int frame;
			return downFrames.TryGetValue(actionName, out frame) && frame == Time.frameCount;
		}

		public bool GetButtonUp(string actionName)
		{
			int frame;
			return upFrames.TryGetValue(actionName, out frame) && frame == Time.frameCount;
		}

		public float GetAxis(int actionId)
		{
			float value;
			return axes.TryGetValue(actionId, out value) ? value : 0f;
		}

		internal void Press(string actionName)
		{
			downFrames[actionName] = Time.frameCount + 1;
		}

		internal void Release(string actionName)
		{
			upFrames[actionName] = Time.frameCount + 1;
		}

		internal void SetAxis(int actionId, float value)
		{
			axes[actionId] = value;
		}

		public sealed class ControllerHelper
		{
			public readonly MapHelper maps = new MapHelper();
		}

		/// <summary>
		/// The player's controller maps: a keyboard map holding the game's actions 35 and 77, unbound
		/// until the game binds them.
		/// </summary>
		public sealed class MapHelper
		{
			readonly List<ControllerMap> all = new List<ControllerMap> { new ControllerMap(ControllerType.Keyboard, 35, 77) };

			public IEnumerable<ControllerMap> GetAllMaps(ControllerType controllerType)
			{
				return all.FindAll(map => map.controllerType == controllerType);
			}
		}
	}
}
