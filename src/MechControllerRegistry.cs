/*
 * Keeps one MachineController per machine id and drives them all each frame and each physics step.
 * Controllers are created on the player-changed message and removed on the session-created
 * message. Those listeners are added after injection and removed when the framework is torn down.
 * The kind of controller depends on whether the machine is the local player's, another player's
 * seen from a client, or neither. Leg-step events go to the owning machine's controller, or to
 * every controller when the leg's root is not a registered player object.
 */
using System;
using System.Collections.Generic;
using Simulation;
using Simulation.Hardware.Weapons;
using Svelto.Context;
using Svelto.IoC;
using Svelto.Ticker;
using UnityEngine;

internal class MechControllerRegistry : IWaitForFrameworkDestruction, IDependencyInjectable, IPhysicallyTickable, ITickable
{
    /// <summary>
    /// Keyed by machine id. Tick and PhysicsTick enumerate this dictionary, so entries must not be
    /// added or removed during those loops, since Dictionary enumeration then throws.
    /// </summary>
    protected Dictionary<int, MachineController> machineControllers = new Dictionary<int, MachineController>();

    void IDependencyInjectable.OnDependenciesInjected()
    {
        messageBus.AddPlayerChangedListener(new Action<ChannelJoinRequest>(OnMachineSpawned));
        messageBus.AddSessionCreatedListener(new Action<DestroyedEntity>(OnEntityDestroyed));
    }

    void IWaitForFrameworkDestruction.OnFrameworkDestroyed()
    {
        messageBus.RemovePlayerChangedListener(new Action<ChannelJoinRequest>(OnMachineSpawned));
        // New delegates built from the same method and target compare equal, so these removals
        // match the listeners added earlier.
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
    public MachineStunObserver stunObserver { protected get; set; }

    private void OnEntityDestroyed(DestroyedEntity entity)
    {
        int machineId = assetLoader.GetMachineId(TargetType.Player, entity.Id);
        // Remove does nothing when the id has no controller.
        machineControllers.Remove(machineId);
    }

    protected virtual void OnMachineSpawned(ChannelJoinRequest request)
    {
        int machineId = request.ownerInfo.machineId;
        if (targetRegistry.IsLocalPlayer(TargetType.Player, request.channelId))
        {
            // Assigning through the indexer replaces any controller already stored for this id.
            // The local player's controller goes through the injecting factory and uses the
            // regular leg-step sound.
            machineControllers[machineId] = objectFactory.Create(typeof(LocalMachineController), new object[]
            {
                request.ownerInfo.Machine,
                disconnectInfo,
                request.ownerInfo.Machine.GetComponentInChildren<MachineInputWrapperBase>(),
                SoundEvents.MechLegStep,
                physicsSettings,
                stunObserver
            }) as LocalMachineController;
            machineControllers[machineId].SetMachineId(machineId);
        }
        else if (FeatureFlags.IsClient())
        {
            // On a client, a machine that isn't the local player's gets a remote controller driven
            // by remote input.
            machineControllers[machineId] = new RemoteMachineController(request.ownerInfo.Machine, disconnectInfo, request.ownerInfo.Machine.GetComponentInChildren<MachineInputWrapperRemoteClient>());
            machineControllers[machineId].SetMachineId(machineId);
        }
        else
        {
            // Otherwise the machine is driven by AI input and uses the AI leg-step sound.
            machineControllers[machineId] = new LocalMachineController(request.ownerInfo.Machine, disconnectInfo, request.ownerInfo.Machine.GetComponentInChildren<AIInputWrapper>(), SoundEvents.MechLegStepAi, stunObserver);
            machineControllers[machineId].SetMachineId(machineId);
        }
    }

    public void Tick(float deltaTime)
    {
        foreach (KeyValuePair<int, MachineController> pair in machineControllers)
        {
            pair.Value.Tick(deltaTime);
        }
    }

    public void PhysicsTick(float deltaTime)
    {
        foreach (KeyValuePair<int, MachineController> pair in machineControllers)
        {
            pair.Value.PhysicsTick(deltaTime);
        }
    }

    public void SetInputEnabled(bool enabled)
    {
        int machineId = assetLoader.GetMachineId(TargetType.Player, targetRegistry.GetLocalPlayerId());
        MachineController controller;
        // Both input methods act only on the local player's controller and do nothing when it
        // isn't registered.
        if (machineControllers.TryGetValue(machineId, out controller))
        {
            controller.SetInputEnabled(enabled);
        }
    }

    public void ClearInput()
    {
        int machineId = assetLoader.GetMachineId(TargetType.Player, targetRegistry.GetLocalPlayerId());
        MachineController controller;
        if (machineControllers.TryGetValue(machineId, out controller))
        {
            controller.ClearInput();
        }
    }

    public void ForwardLegEvent(CubeMechLeg leg)
    {
        GameObject machine = StringEncoder.GetRoot(leg.T);
        int machineId = targetObjectRegistry.GetId(TargetType.Player, machine);
        // Unlike RouteLegEvent, this indexer throws KeyNotFoundException when the machine has no
        // controller.
        machineControllers[machineId].OnOwnLegStep(leg);
    }

    public void RouteLegEvent(CubeMechLeg leg)
    {
        GameObject machine = StringEncoder.GetRoot(leg.T);
        // Legs without a root object are ignored.
        if (machine != null)
        {
            if (targetObjectRegistry.HasGameObject(TargetType.Player, machine))
            {
                int machineId = targetObjectRegistry.GetId(TargetType.Player, machine);
                if (machineControllers.ContainsKey(machineId))
                {
                    machineControllers[machineId].OnLegStep(leg);
                }
            }
            else
            {
                // A root that isn't a registered player object goes to all controllers.
                BroadcastLegEvent(leg);
            }
        }
    }

    private void BroadcastLegEvent(CubeMechLeg leg)
    {
        foreach (KeyValuePair<int, MachineController> pair in machineControllers)
        {
            pair.Value.OnLegStep(leg);
        }
    }
}
