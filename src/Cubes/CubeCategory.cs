namespace Cubes
{
	/// <summary>
	/// A category a cube type can belong to.
	/// </summary>
	internal enum CubeCategory
	{
	}
}
