/*
 * Exposes a force point Transform, plus settable force point and offset vectors.
 */
using UnityEngine;

internal interface IForcePointHolder
{
    Transform forcePointTransform { get; }

    Vector3 forcePoint { get; set; }

    Vector3 forcePointOffset { get; set; }
}
