/*
 * Spawns an effect GameObject through an IEnumerator that takes a delay, a loop flag and a count,
 * and enables or disables effects directly.
 */
using Simulation;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

using Simulation.Hardware.Weapons;

internal interface IEffectSpawner
{
    System.Collections.IEnumerator SpawnEffect(float delay, bool loop, int count, GameObject effect);
    void EnableEffect(GameObject effect);
    void DisableEffect(GameObject effect);
}
