/// <summary>
/// The transform of an entity's object.
/// </summary>
internal interface ITransformComponent
{
	UnityEngine.Transform T { get; }
}
