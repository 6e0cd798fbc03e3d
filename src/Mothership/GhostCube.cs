namespace Mothership
{
	/// <summary>
	/// The see-through cube that shows where a cube would be placed.
	/// </summary>
	internal sealed class GhostCube
	{
	}
}
