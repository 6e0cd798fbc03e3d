/*
 * Gives callers a target GameObject together with its name as a string.
 */
using UnityEngine;

internal interface EffectsPlayer
{
    GameObject GetTargetObject();

    string GetTargetName();
}
