/*
 * An input-handling component that can be told to trigger a recharge.
 */
using Svelto.ES.Legacy;

internal interface SwitchAxisFourBEvent : IComponent, ICharacterInputHandler
{
    void TriggerRecharge();
}
