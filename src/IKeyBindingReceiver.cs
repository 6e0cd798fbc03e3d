/*
 * Legacy component and input handler that receives a map from KeyCode to a bool state.
 */
using Svelto.ECS.Legacy;
using UnityEngine;
using System.Collections.Generic;
using Simulation;
internal interface IKeyBindingReceiver : Svelto.ES.Legacy.IComponent, ICharacterInputHandler
{
    void SetKeyStates(Dictionary<KeyCode, bool> keyStates);
}
