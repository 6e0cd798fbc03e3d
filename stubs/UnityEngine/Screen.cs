// Stand-in for the Unity engine's Screen: a 1920 by 1080 window, whose height the host or a test may set.
namespace UnityEngine
{
	public static class Screen
	{
		public static int width = 1920;

		public static int height = 1080;
	}
}
