/*
 * Legacy component and input handler that accepts EffectCommand values one at a time.
 */
using Simulation;
using Simulation.Hardware.Weapons;
using Svelto.ECS.Legacy;
using UnityEngine;

internal interface IEffectCommands : Svelto.ES.Legacy.IComponent, ICharacterInputHandler
{
    void HandleEffectCommand(EffectCommand command);
}
