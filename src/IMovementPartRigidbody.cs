/// <summary>
/// The rigidbody a movement part pushes: its parent's.
/// </summary>
internal interface IMovementPartRigidbody
{
	UnityEngine.Rigidbody rb { get; }
}
