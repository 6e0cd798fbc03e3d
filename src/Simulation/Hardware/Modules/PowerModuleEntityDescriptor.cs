using Svelto.ECS;

namespace Simulation.Hardware.Modules
{
	/// <summary>
	/// A power module cube: its state as a piece of hardware.
	/// </summary>
	internal sealed class PowerModuleEntityDescriptor : EntityDescriptor
	{
		static readonly INodeBuilder[] nodesToBuild = { new NodeBuilder<WeaponNode2>() };

		public PowerModuleEntityDescriptor(object[] implementors) : base(nodesToBuild, implementors)
		{
		}
	}
}
