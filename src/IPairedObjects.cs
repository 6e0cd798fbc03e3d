/*
 * Supplies a primary GameObject and a secondary GameObject as a pair.
 */
using UnityEngine;
using Svelto.ECS.Legacy;
using Simulation.Hardware.Weapons;

internal interface IPairedObjects
{
    GameObject GetPrimaryObject();
    GameObject GetSecondaryObject();
}
