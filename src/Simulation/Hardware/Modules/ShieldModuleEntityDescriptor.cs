using Svelto.ECS;

namespace Simulation.Hardware.Modules
{
	/// <summary>
	/// A shield module cube: it draws power like a weapon, and holds the ship's shield.
	/// </summary>
	internal sealed class ShieldModuleEntityDescriptor : EntityDescriptor
	{
		static readonly INodeBuilder[] nodesToBuild = { new NodeBuilder<IShieldWeaponWeaponDataComponentsNode>(), new NodeBuilder<ShipDataNode>() };

		public ShieldModuleEntityDescriptor(object[] implementors) : base(nodesToBuild, implementors)
		{
		}
	}
}
