using Svelto.ECS;

/// <summary>
/// A combat entity as a thing that fires.
/// </summary>
internal sealed class WeaponNode : NodeWithID
{
}
