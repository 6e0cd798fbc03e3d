using Svelto.ECS;

namespace Simulation.Hardware.Modules
{
	/// <summary>
	/// A teleport module cube: its state as a piece of hardware.
	/// </summary>
	internal sealed class TeleportModuleEntityDescriptor : EntityDescriptor
	{
		static readonly INodeBuilder[] nodesToBuild = { new NodeBuilder<WeaponNode2>() };

		public TeleportModuleEntityDescriptor(object[] implementors) : base(nodesToBuild, implementors)
		{
		}
	}
}
