using System;
using Svelto.ES.Legacy;

/// <summary>
/// Character input events are delivered as CharacterInputData to added listeners.
/// </summary>
internal interface ICharacterInputSource : IComponent, ICharacterInputListener, ICharacterInputHandler
{
    void AddEventListener(Action<CharacterInputData> listener);

    void RemoveEventListener(Action<CharacterInputData> listener);
}
