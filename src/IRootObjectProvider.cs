/*
 * Supplies a root GameObject and an alternate root GameObject.
 */
using UnityEngine;
using Svelto.ECS.Legacy;
using Simulation.Hardware.Weapons;

internal interface IRootObjectProvider
{
    GameObject GetRootObject();
    GameObject GetAltRootObject();
}
