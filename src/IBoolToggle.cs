/*
 * Stores a bool toggle that can be both set and read back.
 */
using UnityEngine;

internal interface IBoolToggle
{
    void SetToggle(bool value);
    bool GetToggle();
}
