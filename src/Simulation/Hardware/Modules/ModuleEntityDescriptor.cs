using Svelto.ECS;

namespace Simulation.Hardware.Modules
{
	/// <summary>
	/// A module cube: its state as a piece of hardware.
	/// </summary>
	internal sealed class ModuleEntityDescriptor : EntityDescriptor
	{
		static readonly INodeBuilder[] nodesToBuild = { new NodeBuilder<WeaponNode2>() };

		public ModuleEntityDescriptor(object[] implementors) : base(nodesToBuild, implementors)
		{
		}
	}
}
