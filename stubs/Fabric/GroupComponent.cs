// Stand-in for Fabric's GroupComponent (an audio group whose volume applies to the sounds in it): a group keeps the volume it is given.
namespace Fabric
{
	public class GroupComponent : UnityEngine.Component
	{
		public float Volume = 1f;
	}
}
