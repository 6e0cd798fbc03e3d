/*
 * Getter and setter pair for one float control value.
 */
using UnityEngine;

internal interface IFloatControl
{
    float GetValue();
    void SetValue(float value);
}
