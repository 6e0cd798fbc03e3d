/*
 * Legacy component and input handler with a parameterless Trigger call.
 */
using Simulation.Hardware.Weapons.Nano;
using Svelto.ECS.Legacy;

internal interface SwitchAxisZeroEvent : Svelto.ES.Legacy.IComponent, ICharacterInputHandler
{
    void Trigger();
}
