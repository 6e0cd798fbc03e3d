using Svelto.ECS;

namespace Simulation.SinglePlayer
{
	/// <summary>
	/// An AI bot's entity, built from its id data, power pool, bonus state, brain and machine.
	/// </summary>
	internal sealed class AIAgentEntityDescriptor : EntityDescriptor
	{
		static readonly INodeBuilder[] nodesToBuild = { new NodeBuilder<AIAgentDataComponentsNode>(), new NodeBuilder<AiBotNode>(), new NodeBuilder<BotNode>() };

		public AIAgentEntityDescriptor(params object[] implementors) : base(nodesToBuild, implementors)
		{
		}
	}
}
