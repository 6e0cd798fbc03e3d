namespace Simulation
{
	/// <summary>
	/// Marks the local player's machine and holds its rigidbody.
	/// </summary>
	internal sealed class LocalPlayerRigidbody : UnityEngine.MonoBehaviour
	{
		public UnityEngine.Rigidbody rb;
	}
}
