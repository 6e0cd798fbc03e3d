/*
 * Spawns cubes by passing each request unchanged to the base spawner, with a cube factory supplied
 * by injection.
 */
using Svelto.IoC;
using UnityEngine;

internal sealed class CubeSpawnAdapter : CubeSpawnerBase2
{
    [Inject] internal CubeFactory CubeSource { private get; set; }

    public override bool TrySpawnCube(Vector3 position, Quaternion rotation, CubeTypeID factoryID)
    { 
        return base.TrySpawnCube(position, rotation, factoryID);
    }
}
