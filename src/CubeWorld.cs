using UnityEngine;

/// <summary>
/// The world the cubes are built in: new cubes start under its root object.
/// </summary>
internal sealed class CubeWorld
{
	static readonly CubeWorld instance = new CubeWorld();

	GameObject root;

	public static CubeWorld GetInstance()
	{
		return instance;
	}

	/// <summary>
	/// The root, made again if it was destroyed.
	/// </summary>
	public Transform GetRoot()
	{
		if (root == null)
			root = new GameObject("CubeWorld");
		return root.transform;
	}
}
