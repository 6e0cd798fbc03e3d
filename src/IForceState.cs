/*
 * Read-write flag that records whether a force has been applied.
 */
using UnityEngine;

internal interface IForceState
{
    bool forceApplied { get; set; }
}
