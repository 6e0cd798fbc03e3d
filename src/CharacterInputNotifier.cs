/*
 * Fans character input out to registered handlers: HandleCharacterInput invokes one multicast
 * delegate, and adding or removing handlers locks on the instance.
 */
using System;
using System.Runtime.CompilerServices;
using Svelto.ES.Legacy;

internal sealed class CharacterInputNotifier : IComponent, ICharacterInputSource, ICharacterInputListener, ICharacterInputHandler
{
    /// <summary>
    /// Starts as an empty delegate, so invoking it never needs a null check, even before any
    /// handler is added.
    /// </summary>
    Action<CharacterInputData> _onCharacterInput = delegate { };

    [MethodImpl(MethodImplOptions.Synchronized)]
    public void AddCharacterInputHandler(Action<CharacterInputData> handler)
    {
        _onCharacterInput += handler;
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public void RemoveCharacterInputHandler(Action<CharacterInputData> handler)
    {
        _onCharacterInput -= handler;
    }

    public void HandleCharacterInput(CharacterInputData data)
    {
        _onCharacterInput(data);
    }
}
