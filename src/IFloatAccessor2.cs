/*
 * Reads and writes a single float through GetValue and SetValue.
 */
using UnityEngine;

internal interface IFloatAccessor2
{
    float GetValue();
    void SetValue(float value);
}
