using Svelto.ECS;

/// <summary>
/// The entity of the local player: the player as a target, its player and data nodes and its
/// combat state, built from its targeting snapshot and its machine's components.
/// </summary>
internal sealed class LocalPlayerEntityDescriptor : EntityDescriptor
{
	static readonly INodeBuilder[] nodesToBuild = { new NodeBuilder<PlayerTargetNode>(), new NodeBuilder<PlayerNode>(), new NodeBuilder<PlayerDataNode>(), new NodeBuilder<CombatNode>() };

	public LocalPlayerEntityDescriptor(IPlayerTargetGameObjectComponent target, MachineComponentImplementor machine) : base(nodesToBuild, target, machine)
	{
	}
}
