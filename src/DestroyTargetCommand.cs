/*
 * Handles a destroyed player target. It resolves the target's machine and rigidbody, runs
 * RelocateCommand, sets the selected sector as the new owner and invalidates the target in the
 * validator. It then broadcasts the body state and, when the ownership check fails, respawns the
 * target for that owner. Inject must supply the payload before Execute.
 */
using Simulation.Hardware.Weapons;
using Svelto.Command;
using Svelto.IoC;
using UnityEngine;

internal sealed class DestroyTargetCommand : ICommand, IInjectableCommand<BytePairPayload>
{
    private BytePairPayload payload;

    [Inject]
    public IAssetLoader Targets
    {
        private get;
        set;
    }

    [Inject]
    public EntityValidator Effects
    {
        private get;
        set;
    }

    [Inject]
    public BodyRegistry Rigidbodies
    {
        private get;
        set;
    }

    [Inject]
    public TargetRegistry Clock
    {
        private get;
        set;
    }

    [Inject]
    internal IDestructionBroadcaster Broadcaster
    {
        private get;
        set;
    }

    [Inject]
    public IRespawnService Respawner
    {
        private get;
        set;
    }

    [Inject]
    public CommandFactory CommandFactory
    {
        private get;
        set;
    }

    public ICommand Inject(BytePairPayload payload)
    {
        this.payload = payload;
        return this;
    }

    public void Execute()
    {
        // The payload's targetSector names the target and its selectedSector names the new owner.
        int targetId = this.payload.targetSector;
        int ownerId = this.payload.selectedSector;
        int machineId = this.Targets.GetMachineId(TargetType.Player, targetId);
        Rigidbody rigidbody = this.Rigidbodies.GetRigidbody(TargetType.Player, machineId);
        // Body state is read before RelocateCommand runs, so the broadcast carries the centre,
        // rotation and velocities the target had before relocation.
        Vector3 centre = rigidbody.worldCenterOfMass;
        Quaternion rotation = rigidbody.rotation;
        Vector3 velocity = rigidbody.velocity;
        Vector3 angularVelocity = rigidbody.angularVelocity;

        this.CommandFactory.Build<RelocateCommand>().Inject(targetId).Execute();
        this.Targets.SetOwner(TargetType.Player, targetId, ownerId);
        this.Effects.Invalidate(TargetType.Player, targetId);
        this.Broadcaster.Broadcast(new TargetDestroyedData(centre, rotation, targetId, velocity, angularVelocity));

        // Respawn happens only when IAssetLoader.IsOwnedBy reports false for this target and owner
        // pair.
        if (!IAssetLoader.IsOwnedBy(targetId, ownerId))
        {
            this.Respawner.Respawn(targetId, ownerId);
        }
    }
}
