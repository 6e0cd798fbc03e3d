/*
 * Reads and sets an enabled state as a bool.
 */
using UnityEngine;

using Simulation.Hardware.Weapons;
using Simulation;

internal interface IToggleable2
{
    bool IsEnabledState();
    void SetEnabledState(bool enabled);
}
