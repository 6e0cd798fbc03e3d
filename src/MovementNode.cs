using Svelto.ECS;

/// <summary>
/// A combat entity as a thing that moves.
/// </summary>
internal sealed class MovementNode : NodeWithID
{
}
