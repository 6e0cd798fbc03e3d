/*
 * Gives callers two related GameObjects, read as first and second.
 */
using UnityEngine;

internal interface DamageReceiver
{
    GameObject GetFirstObject();

    GameObject GetSecondObject();
}
