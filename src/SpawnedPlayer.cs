/// <summary>
/// A player to spawn: the rigidbody of its machine.
/// </summary>
internal sealed class SpawnedPlayer
{
	public readonly UnityEngine.Rigidbody Rigidbody;

	public SpawnedPlayer(UnityEngine.Rigidbody rigidbody)
	{
		Rigidbody = rigidbody;
	}
}
