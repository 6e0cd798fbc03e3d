/*
 * Holds a start float and an end float, each with its own getter and setter.
 */
using UnityEngine;

internal interface ICurveValues
{
    float GetStartValue();
    void SetStartValue(float value);
    float GetEndValue();
    void SetEndValue(float value);
}
