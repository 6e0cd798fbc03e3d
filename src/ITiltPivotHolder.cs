/*
 * Exposes the Transform used as a tilt pivot.
 */
using UnityEngine;

internal interface ITiltPivotHolder
{
    Transform tiltPivot { get; }
}
