/*
 * Holds a read-write Vector3 for fast side torque.
 */
using UnityEngine;

internal interface ISideTorque
{
    Vector3 fastSideTorque { get; set; }
}
