/*
 * Gets and sets one float offset value.
 */
using Simulation.Hardware.Weapons;

internal interface IFloatValue
{
    float GetOffsetValue();
    void SetOffsetValue(float value);
}
