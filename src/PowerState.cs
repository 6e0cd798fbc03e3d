/*
 * Power state with a read-write powered flag, an Animation and its animation name. Four int
 * dispatchers mark the start and end of powering on and the start and end of powering off.
 */
using UnityEngine;
using Svelto.ECS.Legacy;
using Simulation.Hardware.Weapons;

internal interface PowerState
{
    bool GetIsPowered();
    void SetIsPowered(bool powered);
    Animation GetAnimation();
    string GetAnimationName();
    Svelto.ECS.Legacy.Dispatcher<PowerState, int> GetPowerOnStarted();
    Svelto.ECS.Legacy.Dispatcher<PowerState, int> GetPowerOnEnded();
    Svelto.ECS.Legacy.Dispatcher<PowerState, int> GetPowerOffStarted();
    Svelto.ECS.Legacy.Dispatcher<PowerState, int> GetPowerOffEnded();
}
