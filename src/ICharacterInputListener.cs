/*
 * Legacy component and input handler that takes CharacterInputData through HandleCharacterInput.
 */
using Simulation;
using Svelto.ECS.Legacy;
using UnityEngine;

internal interface ICharacterInputListener : Svelto.ES.Legacy.IComponent, ICharacterInputHandler
{
    void HandleCharacterInput(CharacterInputData inputData);
}
