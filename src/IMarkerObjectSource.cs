/*
 * Supplies a marker GameObject and an alternate marker GameObject.
 */
using UnityEngine;
using Svelto.ECS.Legacy;
using UnityEngine.Networking;
using Simulation.Hardware.Weapons;

internal interface IMarkerObjectSource
{
    GameObject GetMarkerObject();
    GameObject GetAltMarkerObject();
}
