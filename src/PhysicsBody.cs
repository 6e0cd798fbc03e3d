/*
 * Exposes a target GameObject and its name as a string.
 */
using UnityEngine;

internal interface PhysicsBody
{
    GameObject GetTargetObject();

    string GetTargetName();
}
