/*
 * Holds a settable local-space offset vector for force.
 */
using UnityEngine;

internal interface IForceOffsetHolder
{
    Vector3 localForceOffset { get; set; }
}
