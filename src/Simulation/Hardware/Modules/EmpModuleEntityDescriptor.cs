using Svelto.ECS;

namespace Simulation.Hardware.Modules
{
	/// <summary>
	/// An EMP module cube: the pulse it sends out flies like a bullet.
	/// </summary>
	internal sealed class EmpModuleEntityDescriptor : EntityDescriptor
	{
		static readonly INodeBuilder[] nodesToBuild = { new NodeBuilder<BulletNode>() };

		public EmpModuleEntityDescriptor(object[] implementors) : base(nodesToBuild, implementors)
		{
		}
	}
}
