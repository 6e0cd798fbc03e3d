namespace Simulation
{
	/// <summary>
	/// A crack decal projector on a damaged surface, handed back to its pool when done.
	/// </summary>
	internal sealed class CrackDecalProjectorAutoRecycleBehaviour : UnityEngine.MonoBehaviour
	{
	}
}
