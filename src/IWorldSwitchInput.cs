/*
 * A component that clears targets and registers or unregisters input handler listeners.
 */
using Svelto.ES.Legacy;

internal interface IWorldSwitchInput : IComponent
{
    void ClearTargets();

    void RegisterListeners(ICharacterInputHandler target);

    void UnregisterListeners(ICharacterInputHandler target);
}
