using Svelto.ECS;

namespace Simulation.Hardware.Weapons
{
	/// <summary>
	/// A weapon cube: a hard point that shots hit, an item with stats, a power-drawing weapon with
	/// its shells, and its aiming rail.
	/// </summary>
	internal sealed class WeaponEntityDescriptor : EntityDescriptor
	{
		static readonly INodeBuilder[] nodesToBuild =
		{
			new NodeBuilder<DescriptorNodeHit>(),
			new NodeBuilder<DescriptorNodes>(),
			new NodeBuilder<IOwnedWeaponWeaponDataComponentsNode>(),
			new NodeBuilder<WeaponShellNode>(),
			new NodeBuilder<RailNode>(),
			new NodeBuilder<SegmentNode>()
		};

		public WeaponEntityDescriptor(object[] implementors) : base(nodesToBuild, implementors)
		{
		}
	}
}
