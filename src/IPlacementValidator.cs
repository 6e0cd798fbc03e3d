/*
 * Checks whether a cube type may be placed at a given Vector3 position and Quaternion rotation.
 */
using Client.UI;
using JsonFx.Json;
using Simulation;
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityEngine.UI;

internal interface IPlacementValidator
{
    bool IsPlacementValid(Vector3 position, Quaternion rotation, CubeTypeID cubeType);
}
