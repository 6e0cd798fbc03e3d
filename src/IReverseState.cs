/*
 * Read-write flag that says whether the object is moving backwards.
 */
using Simulation.Hardware.Weapons.Nano;

internal interface IReverseState
{
    bool movingBackwards { get; set; }
}
