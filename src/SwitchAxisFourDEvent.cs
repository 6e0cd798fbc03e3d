/*
 * Legacy component and input handler with a parameterless Rebuild call.
 */
using Simulation.Hardware.Movement;
using Svelto.ECS.Legacy;

internal interface SwitchAxisFourDEvent : Svelto.ES.Legacy.IComponent, ICharacterInputHandler
{
    void Rebuild();
}
