using Svelto.ECS;

/// <summary>
/// A movement part's rigidbody and who owns the part.
/// </summary>
internal sealed class PhysicsNode : NodeWithID
{
	public IMovementPartRigidbody rigidbodyComponent;
	public ICountedState ownerComponent;
}
