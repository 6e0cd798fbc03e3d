/*
 * Teleport state with two int dispatchers for teleport start and end, plus a Vector3 destination,
 * a float distance, a float timer and an activated flag. All of these are writable except the two
 * dispatchers.
 */
using Simulation.Hardware.Weapons;
using Svelto.ECS.Legacy;
using UnityEngine;
using UnityEngine.UI;
using WellFired;

internal interface ITeleportable
{
    Svelto.ECS.Legacy.Dispatcher<ITeleportable, int> teleportStarted { get; }
    Svelto.ECS.Legacy.Dispatcher<ITeleportable, int> teleportEnded { get; }
    Vector3 destination { get; set; }
    float distance { get; set; }
    float teleportTimer { get; set; }
    bool teleportActivated { get; set; }

}
