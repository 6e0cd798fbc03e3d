// Stand-in for the Unity engine's KeyCode: the keys the scripts name.
namespace UnityEngine
{
	public enum KeyCode
	{
		None,
		C,
		LeftControl
	}
}
