/*
 * Legacy component and input handler with a parameterless RefreshState call.
 */
using Game;
using Svelto.ECS.Legacy;
using UnityEngine;

internal interface SwitchAxisTwoEvent : Svelto.ES.Legacy.IComponent, ICharacterInputHandler
{
    void RefreshState();
}
