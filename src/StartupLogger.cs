/// <summary>
/// Logs a fixed startup message whenever the injected ServiceLifetimeManager invokes its listeners,
/// subscribing at framework initialization and unsubscribing at destruction. Its afi members do no
/// work: the two float ones return 1 for any id and the three void ones ignore their arguments.
/// </summary>
internal sealed class StartupLogger : Svelto.Context.IWaitForFrameworkDestruction, Svelto.Context.IWaitForFrameworkInitialization, afi
{
    private ServiceLifetimeManager messages;

    public StartupLogger()
    {
    }

    float afi.__n1eb2787f06312c996b0dded8(int id)
    {
        return 1f;
    }

    float afi.__n6d9eee39b8d9835d86143416(int id)
    {
        return 1f;
    }

    void afi.__ne2bf29e39d48be0738701d5a(int id, ctg data)
    {
    }

    void afi.__n7668ab239309bcc842300085(mv data)
    {
    }

    void afi.__necadccbee15a107435349cba(Svelto.DataStructures.FasterList<ChunkDamageInfo> damage, int id)
    {
    }

    void Svelto.Context.IWaitForFrameworkInitialization.OnFrameworkInitialized()
    {
        // The same delegate shape is registered at initialization and passed to RemoveListener at
        // destruction, so the two stay paired.
        Messages.AddListener(new System.Action(LogStartup));
    }

    void Svelto.Context.IWaitForFrameworkDestruction.OnFrameworkDestroyed()
    {
        Messages.RemoveListener(new System.Action(LogStartup));
    }

    [Svelto.IoC.Inject]
    public ServiceLifetimeManager Messages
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

    public void LogStartup()
    {
        // The message text comes from StringTable2 and is written through Utility.Console.Log on
        // each call.
        Utility.Console.Log(StringTable2.aaia(462363373));
    }
}
