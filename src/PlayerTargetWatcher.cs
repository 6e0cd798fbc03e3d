/*
 * Reacts to entity removals by building and running a target command whenever the removed id is
 * registered as a player target. The callback is subscribed after dependencies are injected and
 * unsubscribed when the framework is destroyed, so Registry must be set before both hooks.
 */
using Simulation.Hardware.Weapons;
using Svelto.Context;
using Svelto.IoC;

internal sealed class PlayerTargetWatcher : IWaitForFrameworkDestruction, IDependencyInjectable
{
    [Inject] internal EntityChangeNotifier Registry { private get; set; }
    [Inject] internal TargetRegistry TargetRules { private get; set; }
    [Inject] internal CommandFactory CommandFactory { private get; set; }

    void IDependencyInjectable.OnDependenciesInjected()
    {
        Registry.AddRemovedCallback(OnTargetRemoved);
    }

    void IWaitForFrameworkDestruction.OnFrameworkDestroyed()
    {
        Registry.RemoveRemovedCallback(OnTargetRemoved);
    }

    void OnTargetRemoved(int targetId)
    {
        if (TargetRules.IsRegistered(TargetType.Player, targetId))
        {
            TargetCommand command = CommandFactory.Build<TargetCommand>();
            command.Execute();
        }
    }
}
