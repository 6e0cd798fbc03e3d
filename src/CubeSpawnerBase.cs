/*
 * Builds cube GameObjects from a cube type id. Both public entry points go through SpawnCore,
 * which looks up the type's prefab, picks its editor or simulation variant, parents it under the
 * cube world root and attaches a new CubeInstance initialised from the prefab. Subclasses choose
 * the variant through IsSimulationOrEditor, and CubeDatabase and GameObjectFactory must be
 * injected before any spawn.
 */
using UnityEngine;
using Svelto.Factories;
using Svelto.IoC;

/// <summary>
/// Class for creating new cubes from cube type id
/// </summary>
abstract class CubeSpawnerBase : ISpawnFactory
{
    [Inject]
    internal CubeTypeDatabase CubeDatabase { get; set; }

    [Inject]
    internal IGameObjectFactory GameObjectFactory { get; set; }

    protected abstract bool IsSimulationOrEditor();

    public GameObject CreateCubeObject(CubeTypeID cubeID, Vector3 pos, Quaternion rot, Simulation.Hardware.Weapons.TargetType targetType)
    {
        var cube = this.SpawnCore(cubeID, false);

        var t = cube.transform;
        t.position = pos;
        t.rotation = rot;

        // Names the object after the numeric id, so id 42 gives "42".
        cube.name = cubeID.ID.ToString();

        return cube;
    }

    public GameObject Spawn(CubeTypeID cubeID)
    {
        return this.SpawnCore(cubeID, false);
    }

    protected GameObject SpawnCore(CubeTypeID cubeID, bool useSvelto)
    {

        var cubeType = CubeDatabase.GetCubeTypeData(cubeID);
        var prefab = cubeType.prefab.GetComponent<CubeInstance>();

        GameObject cubeGameObject;
        // False builds through the injected factory and true calls GameObject.Instantiate
        // directly; both callers pass false.
        if (!useSvelto)
        {
            cubeGameObject = GameObjectFactory.Build(this.IsSimulationOrEditor() ? prefab.editorCube : prefab.simulationCube);
        }
        else
        {
            cubeGameObject = GameObject.Instantiate(this.IsSimulationOrEditor() ? prefab.editorCube : prefab.simulationCube);
        }

        cubeGameObject.transform.parent = CubeWorld.GetInstance().GetRoot();
        // Resets the offset after reparenting; CreateCubeObject then overwrites position and
        // rotation.
        cubeGameObject.transform.localPosition = Vector3.zero;

        var instance = cubeGameObject.AddComponent<CubeInstance>();
        instance.Init(prefab);

        return cubeGameObject;
    }
}
