using System;
using System.Collections.Generic;
using Simulation;
using Simulation.Hardware.Weapons;
using Svelto.Context;
using Svelto.IoC;
using Svelto.Ticker;
using UnityEngine;

/// <summary>
/// Keeps one controller per spawned machine, keyed by machine id, and ticks all of them each frame
/// and physics step.
/// </summary>
internal class MechControllerRegistry : IWaitForFrameworkDestruction, IDependencyInjectable, IPhysicallyTickable, ITickable
{
    protected Dictionary<int, aad> machineControllers = new Dictionary<int, aad>();

    void IDependencyInjectable.OnDependenciesInjected()
    {
        messageBus.AddPlayerChangedListener(new Action<ChannelJoinRequest>(OnMachineSpawned));
        messageBus.AddSessionCreatedListener(new Action<DestroyedEntity>(OnEntityDestroyed));
    }

    void IWaitForFrameworkDestruction.OnFrameworkDestroyed()
    {
        // Removal passes new delegates; this only works because delegates built from the same
        // method and target compare equal.
        messageBus.RemovePlayerChangedListener(new Action<ChannelJoinRequest>(OnMachineSpawned));
        messageBus.RemoveSessionCreatedListener(new Action<DestroyedEntity>(OnEntityDestroyed));
    }

    [Inject]
    public MessageBus messageBus { private get; set; }

    [Inject]
    public IAssetLoader assetLoader { private get; set; }

    [Inject]
    public TargetObjectRegistry targetObjectRegistry { private get; set; }

    [Inject]
    public TargetRegistry targetRegistry { private get; set; }

    [Inject]
    public InjectingFactory objectFactory { private get; set; }

    [Inject]
    public DisconnectInfo disconnectInfo { protected get; set; }

    [Inject]
    public PhysicsSettingsProvider physicsSettings { protected get; set; }

    [Inject]
    public MachineStunObserver controllerSettings { protected get; set; }

    private void OnEntityDestroyed(DestroyedEntity entity)
    {
        int machineId = assetLoader.GetMachineId(TargetType.Player, entity.Id);
        // Removing an id that is not present is a no-op.
        machineControllers.Remove(machineId);
    }

    /// <summary>
    /// Chooses the controller type: the first branch when the registry test on the channel passes,
    /// the remote-client wrapper when the feature flag is set, otherwise an AI-input controller. A
    /// respawn under the same id replaces the old controller.
    /// </summary>
    protected virtual void OnMachineSpawned(ChannelJoinRequest request)
    {
        int machineId = request.ownerInfo.akyz;
        if (targetRegistry.IsLocalPlayer(TargetType.Player, request.channelId))
        {
            machineControllers[machineId] = objectFactory.Create(typeof(bei), new object[]
            {
                request.ownerInfo.Machine,
                disconnectInfo,
                request.ownerInfo.Machine.GetComponentInChildren<aqp>(),
                SoundEvents.amoo,
                physicsSettings,
                controllerSettings
            }) as bei;
            machineControllers[machineId].met(machineId);
        }
        else if (FeatureFlags.IsClient())
        {
            machineControllers[machineId] = new bcj(request.ownerInfo.Machine, disconnectInfo, request.ownerInfo.Machine.GetComponentInChildren<MachineInputWrapperRemoteClient>());
            machineControllers[machineId].met(machineId);
        }
        else
        {
            machineControllers[machineId] = new bei(request.ownerInfo.Machine, disconnectInfo, request.ownerInfo.Machine.GetComponentInChildren<AIInputWrapper>(), SoundEvents.amop, controllerSettings);
            machineControllers[machineId].met(machineId);
        }
    }

    public void Tick(float deltaTime)
    {
        // Handlers called here must not spawn or destroy machines, since changing the dictionary
        // during foreach throws.
        foreach (KeyValuePair<int, aad> pair in machineControllers)
        {
            pair.Value.__nd56982fc2a9c029d0f11e464(deltaTime);
        }
    }

    public void PhysicsTick(float deltaTime)
    {
        foreach (KeyValuePair<int, aad> pair in machineControllers)
        {
            pair.Value.__na51582a62ef1100f3f8607b7(deltaTime);
        }
    }

    /// <summary>
    /// Only the controller for the id resolved from the target registry is affected; if none is
    /// registered nothing happens.
    /// </summary>
    public void SetInputEnabled(bool enabled)
    {
        int machineId = assetLoader.GetMachineId(TargetType.Player, targetRegistry.GetLocalPlayerId());
        aad controller;
        if (machineControllers.TryGetValue(machineId, out controller))
        {
            controller.__nc9defce379426cfe5c6dfb99(enabled);
        }
    }

    public void ClearInput()
    {
        int machineId = assetLoader.GetMachineId(TargetType.Player, targetRegistry.GetLocalPlayerId());
        aad controller;
        if (machineControllers.TryGetValue(machineId, out controller))
        {
            controller.__nca661b94582a06519d0312db();
        }
    }

    /// <summary>
    /// Throws KeyNotFoundException if the leg's machine has no controller; RouteLegEvent is the
    /// tolerant variant.
    /// </summary>
    public void ForwardLegEvent(CubeMechLeg leg)
    {
        GameObject machine = StringEncoder.GetRoot(leg.T);
        int machineId = targetObjectRegistry.GetId(TargetType.Player, machine);
        machineControllers[machineId].__nd985e1f2d975c762918ea32e(leg);
    }

    public void RouteLegEvent(CubeMechLeg leg)
    {
        GameObject machine = StringEncoder.GetRoot(leg.T);
        if (machine != null)
        {
            if (targetObjectRegistry.HasGameObject(TargetType.Player, machine))
            {
                int machineId = targetObjectRegistry.GetId(TargetType.Player, machine);
                if (machineControllers.ContainsKey(machineId))
                {
                    machineControllers[machineId].__nc543c613039b7e862823bd9e(leg);
                }
            }
            else
            {
                // A leg whose object is not a registered player goes to every controller.
                BroadcastLegEvent(leg);
            }
        }
    }

    private void BroadcastLegEvent(CubeMechLeg leg)
    {
        foreach (KeyValuePair<int, aad> pair in machineControllers)
        {
            pair.Value.__nc543c613039b7e862823bd9e(leg);
        }
    }
}
