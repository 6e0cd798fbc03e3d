/*
 * Holds a pending force and a pending velocity-change force as settable vectors.
 */
using UnityEngine;

internal interface IPendingForces
{
    Vector3 pendingForce { get; set; }

    Vector3 pendingVelocityChangeForce { get; set; }
}
