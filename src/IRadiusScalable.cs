/*
 * Reports a float radius multiplier.
 */
using Simulation.Hardware.Weapons;

internal interface IRadiusScalable
{
    float GetRadiusMultiplier();
}
