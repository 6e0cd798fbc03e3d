using Svelto.ECS;

/// <summary>
/// The entity of the local player as a target, built from its targeting snapshot.
/// </summary>
internal sealed class PlayerTargetEntityDescriptor : EntityDescriptor
{
	static readonly INodeBuilder[] nodesToBuild = { new NodeBuilder<PlayerTargetNode>() };

	public PlayerTargetEntityDescriptor(IPlayerTargetGameObjectComponent target) : base(nodesToBuild, target)
	{
	}
}
