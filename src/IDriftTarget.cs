/*
 * Holds a settable local drift vector and a drift speed.
 */
using UnityEngine;

internal interface IDriftTarget
{
    Vector3 targetLocalDrift { get; set; }

    float targetDriftSpeed { get; set; }
}
