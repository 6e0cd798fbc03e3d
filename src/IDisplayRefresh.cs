/*
 * Legacy component and input handler with a single parameterless Refresh call.
 */
using Game;
using Services.Platform;
using Services.UserRequest;
using Simulation;
using Svelto.ECS.Legacy;

internal interface IDisplayRefresh : Svelto.ES.Legacy.IComponent, ICharacterInputHandler
{
    void Refresh();
}
