/*
 * Exposes a read-only maximum turn rate for when the object is stopped.
 */
using UnityEngine;

internal interface ITurnRateLimit
{
    float maxTurnRateStopped { get; }
}
