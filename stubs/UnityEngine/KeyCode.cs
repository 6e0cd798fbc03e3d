// Stand-in for the Unity engine's KeyCode: the keys the scripts name, with the engine's values.
namespace UnityEngine
{
	public enum KeyCode
	{
		None = 0,
		Escape = 27,
		C = 99,
		LeftControl = 306
	}
}
