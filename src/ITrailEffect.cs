/*
 * Exposes a TrailRenderer and its GameObject and a default trail time, plus a writable disable
 * countdown and frame count.
 */
using UnityEngine;

internal interface ITrailEffect
{
    GameObject trailRendererObject { get; }

    TrailRenderer trailRenderer { get; }

    float disableCountdown { get; set; }

    float defaultTrailTime { get; }

    int frameCount { get; set; }
}
