/// <summary>
/// Listens for relocation callbacks and, when the source is the local player, records a spawn
/// record for the reported player and asks the server for a kill bonus. The callback is added after
/// injection and removed at framework destruction.
/// </summary>
internal sealed class KillBonusService : Svelto.Context.IWaitForFrameworkDestruction, IDependencyInjectable
{
    private EntityChangeNotifier requests;

    private TargetRegistry targetLookup;

    private INetworkCommandSender messages;

    private CommandFactory networkEvents;

    public KillBonusService()
    {
    }

    void IDependencyInjectable.OnDependenciesInjected()
    {
        Requests.AddRelocatedCallback(new System.Action<int, int>(OnRelocated));
    }

    void Svelto.Context.IWaitForFrameworkDestruction.OnFrameworkDestroyed()
    {
        // A new delegate removes the registered one because delegates compare equal by target and
        // method.
        Requests.RemoveRelocatedCallback(new System.Action<int, int>(OnRelocated));
    }

    [Svelto.IoC.Inject]
    public EntityChangeNotifier Requests
    {
        private get
        {
            return requests;
        }

        set
        {
            requests = value;
        }
    }

    [Svelto.IoC.Inject]
    public TargetRegistry TargetLookup
    {
        private get
        {
            return targetLookup;
        }

        set
        {
            targetLookup = value;
        }
    }

    [Svelto.IoC.Inject]
    public INetworkCommandSender Messages
    {
        private get
        {
            return messages;
        }

        set
        {
            messages = value;
        }
    }

    [Svelto.IoC.Inject]
    public CommandFactory NetworkEvents
    {
        private get
        {
            return networkEvents;
        }

        set
        {
            networkEvents = value;
        }
    }

    private void OnRelocated(int sourceId, int playerId)
    {
        // Callbacks from any other source are ignored.
        if (TargetLookup.IsLocalPlayer(Simulation.Hardware.Weapons.TargetType.Player, sourceId))
        {
            RequestKillBonus(playerId);
        }
    }

    private void RequestKillBonus(int playerId)
    {
        // Built with the reported player id and the local player's id; the record command runs
        // before the network request is sent.
        SpawnRecord record = new SpawnRecord(playerId, TargetLookup.GetLocalPlayerId(), 1u, (OwnerReference)4);
        NetworkEvents.Build<AddSpawnRecordCommand>().Inject(ref record).Execute();
        // The payload carries only the reported player id.
        Messages.SendNetworkCommand(Network.Events.NetworkEvent.KillBonusRequest, new KillBonusPayload(playerId));
    }
}
