/*
 * Reports a MountMode from the weapons namespace.
 */
using Simulation.Hardware.Weapons;

internal interface IMountable
{
    MountMode GetMountMode();
}
