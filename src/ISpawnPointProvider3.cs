/*
 * Gives the spawn object, the spawn parent and a list of spawn transforms, plus a read-write spawn
 * index.
 */
using UnityEngine;

internal interface ISpawnPointProvider3
{
    GameObject GetSpawnObject();
    GameObject GetSpawnParent();
    System.Collections.Generic.List<Transform> GetSpawnTransforms();
    int GetSpawnIndex();
    void SetSpawnIndex(int index);
}
