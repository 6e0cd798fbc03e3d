/*
 * An ES component that is both input listener and handler, and lets callers add and remove
 * CharacterInputData callbacks.
 */
using System;
using Svelto.ES.Legacy;

internal interface ICharacterInputSource : IComponent, ICharacterInputListener, ICharacterInputHandler
{
    void AddCharacterInputHandler(Action<CharacterInputData> listener);

    void RemoveCharacterInputHandler(Action<CharacterInputData> listener);
}
