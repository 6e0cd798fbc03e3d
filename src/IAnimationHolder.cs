/*
 * Hands out the Unity Animation component an implementer holds.
 */
using UnityEngine;

internal interface IAnimationHolder
{
    Animation GetAnimation();
}
