/*
 * A single float setting exposed as a getter and setter pair.
 */
using UnityEngine;
using Svelto.Factories;
using Svelto.ServiceLayer;

internal interface IFloatSetting
{
    float GetValue();
    void SetValue(float value);
}
