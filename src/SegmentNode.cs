using Svelto.ECS;

/// <summary>
/// The end of a weapon's aiming rail.
/// </summary>
internal sealed class SegmentNode : NodeWithID
{
	public IRailDeactivationComponent deactivationComponent;
}
