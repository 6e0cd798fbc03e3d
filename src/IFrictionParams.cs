/*
 * Provides separate read-only friction stiffness values for the stopped case and the moving case.
 */
using Loot;
using UnityEngine;

internal interface IFrictionParams
{
    float stoppedFrictionStiffness { get; }
    float movingFrictionStiffness { get; }
}
