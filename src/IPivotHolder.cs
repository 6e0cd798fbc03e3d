/*
 * Exposes the Transform used as a spinning pivot.
 */
using UnityEngine;

internal interface IPivotHolder
{
    Transform spinningPivot { get; }
}
