/// <summary>
/// Tallies destroyed cubes per player and cube type, returns a weight-based bonus for each batch,
/// and sends the accumulated tallies to the server as a DestroyCubesBonusRequest. Tallies are
/// flushed in Tick five seconds after a batch becomes pending, whenever the injected ActionChannel
/// fires, or by a task queued on the world switch's parallel tasks at each mode change. A flush
/// resets the timer and the pending flag together, so the next batch restarts the five-second wait.
/// </summary>
internal sealed class CubeDestroyBonusTracker : Svelto.Context.IWaitForFrameworkDestruction, IDependencyInjectable, Svelto.Ticker.ITickable, Svelto.Ticker.ITickableBase
{
    /// <summary>
    /// Player id to a map of cube type ID to the number of cubes of that type destroyed since the
    /// last flush.
    /// </summary>
    private System.Collections.Generic.Dictionary<int, System.Collections.Generic.Dictionary<uint, uint>> destroyedCubes = new System.Collections.Generic.Dictionary<int, System.Collections.Generic.Dictionary<uint, uint>>();

    private bool hasPending;

    private float elapsed;

    private INetworkCommandSender messages;

    private IWorldSwitchController worldSwitch;

    private CubeTypeDatabase cubeTypes;

    private DisconnectInfo sessionTimer;

    private ActionChannel ticker;

    public CubeDestroyBonusTracker()
    {
    }

    [Svelto.IoC.Inject]
    internal INetworkCommandSender Messages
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
    public IWorldSwitchController WorldSwitch
    {
        private get
        {
            return worldSwitch;
        }

        set
        {
            worldSwitch = value;
        }
    }

    [Svelto.IoC.Inject]
    internal CubeTypeDatabase CubeTypes
    {
        private get
        {
            return cubeTypes;
        }

        set
        {
            cubeTypes = value;
        }
    }

    [Svelto.IoC.Inject]
    internal DisconnectInfo SessionTimer
    {
        private get
        {
            return sessionTimer;
        }

        set
        {
            sessionTimer = value;
        }
    }

    [Svelto.IoC.Inject]
    internal ActionChannel Ticker
    {
        private get
        {
            return ticker;
        }

        set
        {
            ticker = value;
        }
    }

    public void OnDependenciesInjected()
    {
        WorldSwitch.AddModeListener(new System.Action<WorldSwitchMode>(OnWorldSwitch));
        Ticker.Subscribe(new System.Action(Flush));
    }

    public void OnFrameworkDestroyed()
    {
        // A fresh delegate still removes the subscribed one, because delegates compare equal when
        // they share the same target and method.
        WorldSwitch.RemoveModeListener(new System.Action<WorldSwitchMode>(OnWorldSwitch));
        Ticker.Unsubscribe(new System.Action(Flush));
    }

    public void Reset2()
    {
    }

    /// <summary>
    /// Example: two cubes of type ID 7 with weight 3 each give counts[7] = 2 and a return of 6. An
    /// empty list returns 0, adds no player entry and leaves hasPending unchanged.
    /// </summary>
    public uint CountDestroyedCubes(int playerId, Svelto.DataStructures.FasterList<ChunkDamageInfo> damagedCubes)
    {
        uint bonus = 0u;

        for (int i = 0; i < damagedCubes.Count; i++)
        {
            ChunkDamageInfo damage = damagedCubes[i];
            System.Collections.Generic.Dictionary<uint, uint> counts = null;

            if (!destroyedCubes.TryGetValue(playerId, out counts))
            {
                counts = new System.Collections.Generic.Dictionary<uint, uint>();
                destroyedCubes.Add(playerId, counts);
            }

            uint cubeId = damage.GetTypeInfo().cubeType.ID;

            if (!counts.ContainsKey(cubeId))
            {
                counts.Add(cubeId, 0u);
            }

            counts[cubeId] = counts[cubeId] + 1u;
            bonus += CubeTypes.GetCubeWeight(damage.GetTypeInfo().cubeType);
            hasPending = true;
        }

        return bonus;
    }

    public void Tick(float deltaTime)
    {
        if (hasPending)
        {
            // Time is counted only while a batch is pending, and Flush sets it back to zero.
            elapsed += deltaTime;

            if (elapsed >= 5f)
            {
                Flush();
            }
        }
    }

    public void Flush()
    {
        hasPending = false;
        elapsed = 0f;

        // The pending flag and timer are cleared even when nothing is tallied, but a command is
        // sent only when at least one player has counts.
        if (destroyedCubes.Count > 0)
        {
            Messages.SendNetworkCommand(Network.Events.NetworkEvent.DestroyCubesBonusRequest, new StatPayload(destroyedCubes));
            destroyedCubes.Clear();
        }
    }

    private void OnWorldSwitch(WorldSwitchMode mode)
    {
        WorldSwitch.GetParallelTasks().Add(FlushTask());
    }

    private System.Collections.IEnumerator FlushTask()
    {
        Flush();
        yield break;
    }
}
