using Svelto.ECS;

/// <summary>
/// A combat entity as a thing that senses its surroundings.
/// </summary>
internal sealed class SensorNode : NodeWithID
{
}
