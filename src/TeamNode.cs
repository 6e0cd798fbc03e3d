using Svelto.ECS;

/// <summary>
/// A combat entity as a thing that is on a team.
/// </summary>
internal sealed class TeamNode : NodeWithID
{
}
