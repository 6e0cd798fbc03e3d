using UnityEngine;

/// <summary>
/// On a cube type's prefab: the objects a cube of the type is built from, in build mode and in
/// battle. A built cube carries a copy.
/// </summary>
internal sealed class CubeInstance : MonoBehaviour
{
	public GameObject editorCube;
	public GameObject simulationCube;

	public void Init(CubeInstance prefab)
	{
		editorCube = prefab.editorCube;
		simulationCube = prefab.simulationCube;
	}
}
