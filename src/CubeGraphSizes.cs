/// <summary>
/// Sizes shared by the cube graph.
/// </summary>
internal static class CubeGraphSizes
{
	/// <summary>
	/// How many neighbours a cube's lists start with room for: one per face.
	/// </summary>
	public static int InitialListCapacity()
	{
		return 6;
	}
}
