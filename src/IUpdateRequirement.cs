/*
 * Read-write flag that says whether an update is required.
 */
using UnityEngine;

internal interface IUpdateRequirement
{
    bool updateRequired { get; set; }
}
