using Svelto.ECS;

/// <summary>
/// The local player as a target.
/// </summary>
internal sealed class PlayerTargetNode : NodeWithID
{
	public IPlayerTargetGameObjectComponent playerTargetGameObjectComponent;
}
