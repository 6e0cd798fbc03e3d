// Stand-in for the Unity engine's Input: keys and mouse buttons a test or the host presses between frames.
using System.Collections.Generic;

namespace UnityEngine
{
	/// <summary>
	/// A press made between frames shows in the next frame only.
	/// </summary>
	public static class Input
	{
		static readonly Dictionary<KeyCode, int> keyFrames = new Dictionary<KeyCode, int>();
		static readonly Dictionary<int, int> mouseFrames = new Dictionary<int, int>();

		public static bool GetKeyDown(KeyCode key)
		{
			int frame;
			return keyFrames.TryGetValue(key, out frame) && frame == Time.frameCount;
		}

		public static bool GetMouseButtonDown(int button)
		{
			int frame;
			return mouseFrames.TryGetValue(button, out frame) && frame == Time.frameCount;
		}

		internal static void PressKey(KeyCode key)
		{
			keyFrames[key] = Time.frameCount + 1;
		}

		internal static void PressMouseButton(int button)
		{
			mouseFrames[button] = Time.frameCount + 1;
		}
	}
}
