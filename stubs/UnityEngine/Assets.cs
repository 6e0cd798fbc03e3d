// Stand-in for the Unity engine's asset and physics component types the scripts name (Material, Rigidbody, TrailRenderer, Animation): blank placeholders.
namespace UnityEngine
{
	public class Material : Object
	{
	}

	public class Rigidbody : Component
	{
	}

	public class TrailRenderer : Component
	{
	}

	public class Animation : Behaviour
	{
	}
}
