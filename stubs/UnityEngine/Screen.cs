// Stand-in for the Unity engine's Screen: the window height, which the host or a test sets.
namespace UnityEngine
{
	public static class Screen
	{
		public static int height = 1080;
	}
}
