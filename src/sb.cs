/// <summary>
/// A player to spawn: the rigidbody of its machine.
/// </summary>
internal sealed class sb
{
	public readonly UnityEngine.Rigidbody kfr;

	public sb(UnityEngine.Rigidbody rigidbody)
	{
		kfr = rigidbody;
	}
}
