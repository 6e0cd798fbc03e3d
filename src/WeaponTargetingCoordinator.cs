/*
 * Connects weapon targeting state to world switches, entity events and player removal. Listeners
 * registered on injection are removed on framework destruction, and the damage request is dropped.
 * Damage is accumulated per entity, and any non-zero total is sent at once as local damage from
 * the local player; the last call of a batch closes it.
 */
using Simulation.Hardware.Weapons;
using Svelto.Context;
using Svelto.DataStructures;

internal sealed class WeaponTargetingCoordinator : ProgressStorage, IWaitForFrameworkDestruction, IDependencyInjectable
{
    public override void OnDependenciesInjected()
    {
        worldSwitching.AddModeListener(OnWorldSwitch);
        damageRequest = CreateDamageRequest();
        entityEvents.AddEntityAddedCallback(OnEntityDamaged);
        messageBus.AddPlayerRemovedListener(OnPlayerRemoved);
    }

    public override void OnFrameworkDestroyed()
    {
        worldSwitching.RemoveModeListener(OnWorldSwitch);
        damageRequest = null;
        entityEvents.RemoveEntityAddedCallback(OnEntityDamaged);
        messageBus.RemovePlayerRemovedListener(OnPlayerRemoved);
    }

    void OnWorldSwitch(WorldSwitchMode mode)
    {
        // Each switch adds a fresh switch task to the switcher's parallel tasks.
        worldSwitching.GetParallelTasks().Add(CreateSwitchTask());
    }

    void OnPlayerRemoved(ChannelJoinRequest request)
    {
        // Only a removed channel id that is registered as a player target clears the current
        // target.
        if (targetLookup.IsRegistered(TargetType.Player, request.channelId))
        {
            targetingState.ClearTarget();
        }
    }

    void OnEntityDamaged(int entityId, FasterList<ChunkDamageInfo> chunks, bool isLast)
    {
        uint damage = targetingState.AccumulateDamage(entityId, chunks);
        if (damage > 0)
        {
            damageRequest.SetDamage(entityId, targetLookup.GetLocalPlayerId(), damage, OwnerReference.Local);
            damageRequest.Execute();
        }
        if (isLast)
        {
            targetingState.EndDamageBatch();
        }
    }
}
