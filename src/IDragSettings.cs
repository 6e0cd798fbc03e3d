/*
 * Read-only drag tuning: a start speed and an AnimationCurve with span, force and slope values.
 */
using UnityEngine;

internal interface IDragSettings
{
    float dragStartSpeed { get; }

    AnimationCurve dragCurve { get; }

    float dragCurveSpan { get; }

    float dragCurveForce { get; }

    float dragCurveSlope { get; }
}
