/*
 * Legacy component that shows a ping message text for a given PingType.
 */
using Simulation;
using Svelto.ECS.Legacy;

internal interface IPingMessageView : Svelto.ES.Legacy.IComponent
{
    void ShowPingMessage(string message, PingType pingType);
}
