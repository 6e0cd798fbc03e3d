using Svelto.ECS;

namespace Simulation.SinglePlayer
{
	/// <summary>
	/// An AI bot's entity, built from its id data and its power pool.
	/// </summary>
	internal sealed class AIAgentEntityDescriptor : EntityDescriptor
	{
		static readonly INodeBuilder[] nodesToBuild = { new NodeBuilder<AIAgentDataComponentsNode>() };

		public AIAgentEntityDescriptor(params object[] implementors) : base(nodesToBuild, implementors)
		{
		}
	}
}
