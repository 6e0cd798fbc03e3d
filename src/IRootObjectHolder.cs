/*
 * Returns the root GameObject of an implementer.
 */
using UnityEngine;

internal interface IRootObjectHolder
{
    GameObject GetRootObject();
}
