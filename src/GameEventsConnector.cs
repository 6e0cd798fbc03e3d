/// <summary>
/// Opens a native game-events session sized to the current match's players. Framework
/// initialization requests the player data; OnPlayerDataLoaded stores it and passes it to
/// ComputeSizes, which derives buffer sizes and calls CreateSession to build the key layouts, open
/// the session into sessionHandle and notify data-ready listeners. AddPlayerDataListener calls a
/// listener at once if the session handle is already set, otherwise queues it for that
/// notification. Framework destruction closes the session, if a handle was stored, and raises the
/// closed notification.
/// </summary>
internal class GameEventsConnector : Svelto.Context.IWaitForFrameworkDestruction, Svelto.Context.IWaitForFrameworkInitialization, INetworkSession
{
    private System.IntPtr sessionHandle;

    private uint maxPlayerNameLength;

    private uint nameDataSize;

    private uint robotNameDataSize;

    private uint timeNameDataSize;

    private uint timeDataSize;

    /// <summary>
    /// Null until OnPlayerDataLoaded stores the loaded data.
    /// </summary>
    protected Svelto.DataStructures.ReadOnlyDictionary<string, PlayerDataDependency> playerData;

    protected OWGameEvents.OwGameEventsDllWrapper.Key nameKey;

    protected OWGameEvents.OwGameEventsDllWrapper.Key sizeKey;

    protected OWGameEvents.OwGameEventsDllWrapper.Key scoreKey;

    /// <summary>
    /// Built by BuildKeys in the order name, size, score, and used as the key layout of the session
    /// category.
    /// </summary>
    protected OWGameEvents.OwGameEventsDllWrapper.Key[] scoreKeys;

    protected OWGameEvents.OwGameEventsDllWrapper.Key robotKey;

    protected OWGameEvents.OwGameEventsDllWrapper.Key timeKey;

    /// <summary>
    /// Built by BuildKeys in the order robot, time, and used as the key layout of the stats
    /// category.
    /// </summary>
    protected OWGameEvents.OwGameEventsDllWrapper.Key[] timeKeys;

    private Svelto.ServiceLayer.IServiceRequestFactory requestFactory;

    private Svelto.ServiceLayer.ServiceRequestFactory requests;

    private PlayerStateEvents playerState;

    private TargetRegistry targets;

    private GameEventsSettings settings;

    private System.Action closed;

    private System.Action<Svelto.DataStructures.ReadOnlyDictionary<string, PlayerDataDependency>> dataReady;

    public GameEventsConnector()
    {
        // Both delegates start as no-ops so closed.Invoke and dataReady.Invoke never run on a null
        // delegate, even when no listener was added.
        closed = IgnoreClosed;

        dataReady = new System.Action<Svelto.DataStructures.ReadOnlyDictionary<string, PlayerDataDependency>>((Svelto.DataStructures.ReadOnlyDictionary<string, PlayerDataDependency> data) =>
            {
                return;
            });
    }

    /// <summary>
    /// Static initializers run in textual order, so the logger is switched on once, when the type
    /// is first initialized and before the key-name strings below are set.
    /// </summary>
    private static int loggerEnabled = TurnOnLogger();

    public static readonly string sessionCategory = StringTable2.aaia(462370164);

    public static readonly string playerNameKeyName = StringTable2.aaia(462392399);

    public static readonly string playerSizeKeyName = StringTable2.aaia(462369923);

    public static readonly string playerScoreKeyName = StringTable2.aaia(462369943);

    /// <summary>
    /// Fixed sizes for the size and score keys, while the name key's size comes from the longest
    /// player name found in ComputeSizes.
    /// </summary>
    public static readonly uint playerSizeKeySize = 3u;

    public static readonly uint playerScoreKeySize = 6u;

    public static readonly string robotNameKeyName = StringTable2.aaia(462369960);

    public static readonly string nameKeyName = StringTable2.aaia(462369970);

    public static readonly string robotNameKeyRobot = StringTable2.aaia(462370015);

    public static readonly string timeKeyName = StringTable2.aaia(462370027);

    public static readonly string timeKeyTime = StringTable2.aaia(462370037);

    public static readonly string statsCategory = StringTable2.aaia(462369821);

    public static readonly string robotStatKeyName = StringTable2.aaia(462369838);

    public static readonly string timeStatKeyName = StringTable2.aaia(462369855);

    public static readonly uint timeKeySize = 15u;

    public static readonly uint robotTimeKeySize = 30u;

    /// <summary>
    /// These add and remove handlers for the session-closed notification.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
    [System.Runtime.CompilerServices.SpecialName]
    public void AddClosedListener(System.Action listener)
    {
        // Synchronized locks on this instance, so concurrent add and remove calls cannot lose a
        // handler while the delegate is rebuilt.
        closed += listener;
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
    [System.Runtime.CompilerServices.SpecialName]
    public void RemoveClosedListener(System.Action listener)
    {
        closed -= listener;
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
    protected void AddDataReady(System.Action<Svelto.DataStructures.ReadOnlyDictionary<string, PlayerDataDependency>> listener)
    {
        dataReady += listener;
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
    protected void RemoveDataReady(System.Action<Svelto.DataStructures.ReadOnlyDictionary<string, PlayerDataDependency>> listener)
    {
        dataReady -= listener;
    }

    void Svelto.Context.IWaitForFrameworkInitialization.OnFrameworkInitialized()
    {
        // Success continues in OnPlayerDataLoaded; failure only goes to ErrorReporter, in which
        // case no session is created here and queued data listeners are not called from here.
        PlayerMatchDependecyRequest request = Requests.Create<PlayerMatchDependecyRequest>();
        Svelto.ServiceLayer.ServiceAnswer<Svelto.DataStructures.ReadOnlyDictionary<string, PlayerDataDependency>> answer = new Svelto.ServiceLayer.ServiceAnswer<Svelto.DataStructures.ReadOnlyDictionary<string, PlayerDataDependency>>(new System.Action<Svelto.DataStructures.ReadOnlyDictionary<string, PlayerDataDependency>>(OnPlayerDataLoaded), (Svelto.ServiceLayer.ServiceBehaviour behaviour) =>
            {
                ErrorReporter.Report(behaviour);
                return;
            });
        request.SetAnswer(answer);
        request.Execute();
    }

    void Svelto.Context.IWaitForFrameworkDestruction.OnFrameworkDestroyed()
    {
        // Zero means no handle was stored, so nothing is closed and closed listeners are not
        // raised; the virtual getter lets a subclass's handle decide.
        if (GetSessionHandle() != System.IntPtr.Zero)
        {
            OWGameEvents.OwGameEventsDllWrapper.owgame_events_close(GetSessionHandle());
            closed.Invoke();
        }
    }

    private static int TurnOnLogger()
    {
        // Returns 1 only so the call can serve as the initializer of loggerEnabled.
        OWGameEvents.OwGameEventsDllWrapper.owgame_events_turn_on_logger(StringTable2.aaia(462369842));
        return 1;
    }

    [Svelto.IoC.Inject]
    public Svelto.ServiceLayer.IServiceRequestFactory RequestFactory
    {
        private get
        {
            return requestFactory;
        }

        set
        {
            requestFactory = value;
        }
    }

    [Svelto.IoC.Inject]
    public Svelto.ServiceLayer.ServiceRequestFactory Requests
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
    internal PlayerStateEvents PlayerState
    {
        get
        {
            return playerState;
        }

        set
        {
            playerState = value;
        }
    }

    [Svelto.IoC.Inject]
    internal TargetRegistry Targets
    {
        get
        {
            return targets;
        }

        set
        {
            targets = value;
        }
    }

    [Svelto.IoC.Inject]
    internal GameEventsSettings Settings
    {
        get
        {
            return settings;
        }

        set
        {
            settings = value;
        }
    }

    public void AddPlayerDataListener(System.Action<Svelto.DataStructures.ReadOnlyDictionary<string, PlayerDataDependency>> listener)
    {
        // A non-zero handle means CreateSession has already run and notified, so a late listener
        // gets playerData immediately instead of waiting for a notification that has passed.
        if (sessionHandle != System.IntPtr.Zero)
        {
            listener.Invoke(playerData);
        }
        else
        {
            // Queued listeners stay combined in dataReady after the notification; nothing here
            // removes them.
            dataReady += listener;
        }
    }

    /// <summary>
    /// Rebuilt on every call, replacing the key fields and both key arrays.
    /// </summary>
    protected void BuildKeys()
    {
        nameKey = new OWGameEvents.OwGameEventsDllWrapper.Key
        {
            Name = playerNameKeyName,
            Size = maxPlayerNameLength
        };

        sizeKey = new OWGameEvents.OwGameEventsDllWrapper.Key
        {
            Name = playerSizeKeyName,
            Size = playerSizeKeySize
        };

        scoreKey = new OWGameEvents.OwGameEventsDllWrapper.Key
        {
            Name = playerScoreKeyName,
            Size = playerScoreKeySize
        };

        scoreKeys = new OWGameEvents.OwGameEventsDllWrapper.Key[]
        {
            nameKey,
            sizeKey,
            scoreKey
        };

        robotKey = new OWGameEvents.OwGameEventsDllWrapper.Key
        {
            Name = robotStatKeyName,
            Size = timeKeySize
        };

        timeKey = new OWGameEvents.OwGameEventsDllWrapper.Key
        {
            Name = timeStatKeyName,
            Size = robotTimeKeySize
        };

        timeKeys = new OWGameEvents.OwGameEventsDllWrapper.Key[]
        {
            robotKey,
            timeKey
        };
    }

    protected virtual void CreateSession()
    {
        BuildKeys();
        OWGameEvents.OwGameEventsDllWrapper.Key nameInfoKey = new OWGameEvents.OwGameEventsDllWrapper.Key
        {
            Name = nameKeyName,
            Size = nameDataSize
        };

        OWGameEvents.OwGameEventsDllWrapper.Key robotInfoKey = new OWGameEvents.OwGameEventsDllWrapper.Key
        {
            Name = robotNameKeyRobot,
            Size = robotNameDataSize
        };

        OWGameEvents.OwGameEventsDllWrapper.Key timeNameInfoKey = new OWGameEvents.OwGameEventsDllWrapper.Key
        {
            Name = timeKeyName,
            Size = timeNameDataSize
        };

        OWGameEvents.OwGameEventsDllWrapper.Key timeInfoKey = new OWGameEvents.OwGameEventsDllWrapper.Key
        {
            Name = timeKeyTime,
            Size = timeDataSize
        };

        OWGameEvents.OwGameEventsDllWrapper.Key[] infoKeys = new OWGameEvents.OwGameEventsDllWrapper.Key[]
        {
            nameInfoKey,
            robotInfoKey,
            timeNameInfoKey,
            timeInfoKey
        };

        // The three categories are disposed when the using blocks end, right after
        // owgame_events_create returns; sessionHandle is filled through the ref argument.
        using (OWGameEvents.OwGameEventsDllWrapper.OwGameInfoCategory sessionInfo = new OWGameEvents.OwGameEventsDllWrapper.OwGameInfoCategory(sessionCategory, scoreKeys))
        using (OWGameEvents.OwGameEventsDllWrapper.OwGameInfoCategory robotInfo = new OWGameEvents.OwGameEventsDllWrapper.OwGameInfoCategory(robotNameKeyName, infoKeys))
        using (OWGameEvents.OwGameEventsDllWrapper.OwGameInfoCategory statsInfo = new OWGameEvents.OwGameEventsDllWrapper.OwGameInfoCategory(statsCategory, timeKeys))
        {
            OWGameEvents.OwGameEventsDllWrapper.owgame_events_create(10480u, 3u, new OWGameEvents.OwGameEventsDllWrapper.OwGameInfoCategory[]
            {
                robotInfo,
                sessionInfo,
                statsInfo
            }, ref sessionHandle);
        }

        // Runs after the create call whatever handle it produced, so listeners get playerData even
        // if sessionHandle stayed zero.
        NotifyDataReady();
    }

    protected void NotifyDataReady()
    {
        dataReady.Invoke(playerData);
    }

    private void OnPlayerDataLoaded(Svelto.DataStructures.ReadOnlyDictionary<string, PlayerDataDependency> data)
    {
        System.Collections.Generic.ICollection<PlayerDataDependency> players = data.Values;
        // Stored before ComputeSizes so that NotifyDataReady, reached through CreateSession,
        // passes this same data.
        playerData = data;
        ComputeSizes(players);
    }

    /// <summary>
    /// Sizes come from string.Length in chars: with names "Ann" and "Bobby" and robots "X1" and
    /// "Tank", maxNameLength is 5 and maxRobotNameLength 4, giving nameDataSize 2 × 6 = 12,
    /// robotNameDataSize 2 × 5 = 10, and 40 for both time sizes. An empty collection leaves every
    /// size at 0 and still opens a session.
    /// </summary>
    protected virtual void ComputeSizes(System.Collections.Generic.ICollection<PlayerDataDependency> players)
    {
        uint maxNameLength = 0u;
        uint maxRobotNameLength = 0u;
        foreach (PlayerDataDependency player in players)
        {
            // Each PlayerName and RobotName must be non-null, since Length is read without a
            // check.
            string playerName = player.PlayerName;

            if (playerName.Length > maxNameLength)
            {
                maxNameLength = (uint)playerName.Length;
            }

            string robotName = player.RobotName;

            if (robotName.Length > maxRobotNameLength)
            {
                maxRobotNameLength = (uint)robotName.Length;
            }
        }

        // Each player is given room for the longest length plus one, and the two time sizes give
        // 20 per player.
        nameDataSize = (uint)players.Count * (maxNameLength + 1u);
        robotNameDataSize = (uint)players.Count * (maxRobotNameLength + 1u);
        timeNameDataSize = (uint)(players.Count * 20);
        timeDataSize = (uint)(players.Count * 20);
        // Set before CreateSession because BuildKeys reads it to size the name key.
        maxPlayerNameLength = maxNameLength;
        CreateSession();
    }

    /// <summary>
    /// This and the next four getters return the computed sizes.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    public uint GetMaxPlayerNameLength()
    {
        return maxPlayerNameLength;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public uint GetNameDataSize()
    {
        return nameDataSize;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public uint GetRobotNameDataSize()
    {
        return robotNameDataSize;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public uint GetTimeNameDataSize()
    {
        return timeNameDataSize;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public uint GetTimeDataSize()
    {
        return timeDataSize;
    }

    /// <summary>
    /// Virtual so a subclass can supply the handle that OnFrameworkDestroyed checks and closes.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    public virtual System.IntPtr GetSessionHandle()
    {
        return sessionHandle;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public virtual string[] GetPlayerNames()
    {
        // The base implementation has no names to give and returns null.
        return null;
    }

    private static void IgnoreClosed()
    {
    }
}
