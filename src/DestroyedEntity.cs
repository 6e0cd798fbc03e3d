/// <summary>
/// An entity that is gone, with the registries listeners look it up in.
/// </summary>
internal sealed class DestroyedEntity
{
	public readonly int Id;
	public readonly string Name;
	public readonly TargetObjectRegistry Targets;
	public readonly DisconnectInfo CubeEvents;
	public readonly EntityValidator Validator;

	public DestroyedEntity(int id, string name, TargetObjectRegistry targets, DisconnectInfo cubeEvents, EntityValidator validator)
	{
		Id = id;
		Name = name;
		Targets = targets;
		CubeEvents = cubeEvents;
		Validator = validator;
	}
}
