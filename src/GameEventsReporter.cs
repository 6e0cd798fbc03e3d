/*
 * Mirrors game state into a native game-events session through OwGameEventsDllWrapper. On
 * framework initialization it subscribes its handlers, creates the session with four categories
 * whose keys are fixed up front, and fires service requests whose answers fill in the first
 * values. Every later value, whether from signals, service answers or cube-count changes, is
 * written through SetInfo between a begin and a commit info transaction on the shared
 * _eventsHandle. Some handlers unsubscribe after their first call, and cube counts are forwarded
 * only while _trackingCubes is set. On framework destruction it unsubscribes and closes the
 * session if one was created.
 */
using System;
using System.Collections.Generic;
using System.Text;
using OWGameEvents;
using Svelto.Context;
using Svelto.IoC;
using Svelto.ServiceLayer;

internal sealed partial class GameEventsReporter : IWaitForFrameworkDestruction, IWaitForFrameworkInitialization
{
    /// <summary>
    /// Native session handle: zero until owgame_events_create writes it, and passed to every
    /// transaction and SetInfo call.
    /// </summary>
    IntPtr _eventsHandle;
    string _infoName;
    /// <summary>
    /// Rebuilt from an empty string on each categories answer.
    /// </summary>
    string _categoryList;
    uint _infoValue;
    /// <summary>
    /// Cube count from the latest player-stats answer.
    /// </summary>
    uint _statValue;
    Dictionary<uint, uint> _cubeCounts;
    List<CubeTypeID> _cubeIds;
    /// <summary>
    /// Gates OnCubeCountChanged; stays false until the garage-loaded or counting-started event
    /// arrives, so earlier count changes are dropped.
    /// </summary>
    bool _trackingCubes;
    string _extraInfo;
    uint _extraValue;
    /// <summary>
    /// Maps a cube type id to the key name registered for it in the cubes category, so later
    /// updates address the same key the session was created with.
    /// </summary>
    Dictionary<uint, string> _cubeNames;

    /// <summary>
    /// A static initializer switches the native logger on once, when the type is first used; the
    /// stored 1 is just the return value of that call.
    /// </summary>
    static int _loggerEnabled = TurnOnLogger();

    /// <summary>
    /// The handlers and setup below read these, so all of them must be injected before
    /// OnFrameworkInitialized runs.
    /// </summary>
    [Inject]
    public ISelectionSource UintSignals { private get; set; }

    [Inject]
    public IFloatListeners FloatSignals { private get; set; }

    [Inject]
    public LongEventSource LongSignals { private get; set; }

    [Inject]
    public IServiceRequestFactory ServiceRequests { private get; set; }

    [Inject]
    public ServiceRequestFactory Router { private get; set; }

    [Inject]
    public IUintListeners StatusSignals { private get; set; }

    [Inject]
    public CubeTypeDatabase CubeDatabase { private get; set; }

    [Inject]
    public CubeStateService CubeState { private get; set; }

    [Inject]
    public ServiceRequestFactory Services { get; set; }

    [Inject]
    public ChangeEventSource Changes { private get; set; }

    [Inject]
    public TextEventSource TextEvents { private get; set; }

    [Inject]
    public TextEventSource SecondaryTextEvents { private get; set; }

    /// <summary>
    /// Subscribes first and creates the session last; CreateGameEvents has to come after the
    /// handlers are in place because it also fires the initial requests.
    /// </summary>
    void IWaitForFrameworkInitialization.OnFrameworkInitialized()
    {
        UintSignals.AddSelectionListener(OnUintValue);
        FloatSignals.AddFloatListener(OnFloatValue);
        StatusSignals.AddUintListener(OnStatusValue);
        LongSignals.AddBalanceListener(OnLongValue);
        Changes.AddRobotShownListener(OnRobotShown);
        CubeState.AddCountChangedListener(OnCubeCountChanged);
        TextEvents.AddGarageLoadedListener(OnInitialCubesReady);
        TextEvents.AddRobotNameShownListener(OnRobotNameShown);
        TextEvents.AddCountingStoppedListener(OnTrackingStopped);
        TextEvents.AddCountingStartedListener(OnTrackingStarted);
        CreateGameEvents();
    }

    void IWaitForFrameworkDestruction.OnFrameworkDestroyed()
    {
        UintSignals.RemoveSelectionListener(OnUintValue);
        FloatSignals.RemoveFloatListener(OnFloatValue);
        StatusSignals.RemoveUintListener(OnStatusValue);
        LongSignals.RemoveBalanceListener(OnLongValue);
        Changes.RemoveRobotShownListener(OnRobotShown);
        CubeState.RemoveCountChangedListener(OnCubeCountChanged);
        TextEvents.RemoveGarageLoadedListener(OnInitialCubesReady);
        TextEvents.RemoveRobotNameShownListener(OnRobotNameShown);
        TextEvents.RemoveCountingStoppedListener(OnTrackingStopped);
        TextEvents.RemoveCountingStartedListener(OnTrackingStarted);
        // Closes only a session that was actually created.
        if (_eventsHandle != IntPtr.Zero)
        {
            OwGameEventsDllWrapper.owgame_events_close(_eventsHandle);
        }
    }

    static int TurnOnLogger()
    {
        OwGameEventsDllWrapper.owgame_events_turn_on_logger(StringTable2.aaia(462368159));
        return 1;
    }

    void CreateGameEvents()
    {
        // Key names come from the string table, and each Size is passed unchanged into the native
        // category definition.
        OwGameEventsDllWrapper.Key[] infoKeys =
        {
            new OwGameEventsDllWrapper.Key { Name = StringTable2.aaia(462392399), Size = 32u },
            new OwGameEventsDllWrapper.Key { Name = StringTable2.aaia(462368161), Size = 3u },
            new OwGameEventsDllWrapper.Key { Name = StringTable2.aaia(462368207), Size = 8u },
            new OwGameEventsDllWrapper.Key { Name = StringTable2.aaia(462368216), Size = 10u },
            new OwGameEventsDllWrapper.Key { Name = StringTable2.aaia(462368229), Size = 16u },
            new OwGameEventsDllWrapper.Key { Name = StringTable2.aaia(462368244), Size = 10u },
            new OwGameEventsDllWrapper.Key { Name = StringTable2.aaia(462368004), Size = 32u },
            new OwGameEventsDllWrapper.Key { Name = StringTable2.aaia(462379702), Size = 1000u },
            new OwGameEventsDllWrapper.Key { Name = StringTable2.aaia(462368043), Size = 100u }
        };

        OwGameEventsDllWrapper.Key[] statsKeys =
        {
            new OwGameEventsDllWrapper.Key { Name = StringTable2.aaia(462394580), Size = 20u },
            new OwGameEventsDllWrapper.Key { Name = StringTable2.aaia(462368050), Size = 15u },
            new OwGameEventsDllWrapper.Key { Name = StringTable2.aaia(462368094), Size = 15u },
            new OwGameEventsDllWrapper.Key { Name = StringTable2.aaia(462368108), Size = 6u },
            new OwGameEventsDllWrapper.Key { Name = StringTable2.aaia(462368122), Size = 6u }
        };

        _cubeNames = new Dictionary<uint, string>();
        // One key per cube type, in database order; the array is sized from the same list the loop
        // walks.
        var cubeKeys = new OwGameEventsDllWrapper.Key[CubeDatabase.GetCubeTypeIds().Count];
        int index = 0;
        foreach (CubeTypeID cubeId in CubeDatabase.GetCubeTypeIds())
        {
            // Dictionary.Add throws ArgumentException if two cube types share an ID, which aborts
            // session creation.
            _cubeNames.Add(cubeId.ID, CubeDatabase.GetCubeTypeData(cubeId).nameStrKey);
            cubeKeys[index] = new OwGameEventsDllWrapper.Key { Name = _cubeNames[cubeId.ID], Size = 10u };
            index++;
        }

        OwGameEventsDllWrapper.Key[] settingsKeys =
        {
            new OwGameEventsDllWrapper.Key { Name = StringTable2.aaia(462367880), Size = 6u }
        };

        // The category wrappers are disposed as soon as owgame_events_create returns, and the new
        // session handle comes back through ref in _eventsHandle.
        using (var infoCategory = new OwGameEventsDllWrapper.OwGameInfoCategory(StringTable2.aaia(462370164), infoKeys))
        using (var statsCategory = new OwGameEventsDllWrapper.OwGameInfoCategory(StringTable2.aaia(462367891), statsKeys))
        using (var cubesCategory = new OwGameEventsDllWrapper.OwGameInfoCategory(StringTable2.aaia(462367931), cubeKeys))
        using (var settingsCategory = new OwGameEventsDllWrapper.OwGameInfoCategory(StringTable2.aaia(462367943), settingsKeys))
        {
            var categories = new[] { infoCategory, statsCategory, cubesCategory, settingsCategory };
            OwGameEventsDllWrapper.owgame_events_create(10480u, 4u, categories, ref _eventsHandle);
        }

        // Runs only after the handle exists, since the answers and the username write use it.
        RequestInitialInfo();
    }

    void RequestInitialInfo()
    {
        // Five requests follow; each answer opens its own transaction, so they can complete in any
        // order without touching one another's keys.
        IServiceRequest categoriesRequest = Services.Create<CategoryListRequest>()
            .SetAnswer(new ServiceAnswer<HashSet<string>>(OnCategoriesReceived, OnCategoriesFailed));
        categoriesRequest.Execute();

        ConfigRequest configRequest = Router.Create<ConfigRequest>();
        // Success goes to OnFriendListReceived. A failure is only logged, and because no context
        // is passed the logger falls back to its shared context.
        configRequest.SetAnswer(new ServiceAnswer<ConfigResponse>(OnFriendListReceived,
            behaviour => RemoteLogger.LogErrorDetails(behaviour.errorTitle, behaviour.errorBody, null, null)));
        configRequest.Execute();

        ServerTimeRequest timeRequest = ServiceRequests.Create<ServerTimeRequest>();
        timeRequest.SetAnswer(new ServiceAnswer<DateTime>(OnServerTime, OnServerTimeFailed));
        timeRequest.Execute();

        UserNameRequest userNameRequest = ServiceRequests.Create<UserNameRequest>();
        userNameRequest.SetAnswer(new ServiceAnswer<string>(OnUserName, OnUserNameFailed));
        userNameRequest.Execute();

        TransactionRequest transactionRequest = ServiceRequests.Create<TransactionRequest>();
        transactionRequest.SetAnswer(new ServiceAnswer<ToggleFlags>(flags =>
        {
            // Nothing is written unless the flags are active; Enabled then picks which of two
            // string-table values goes into the settings key. The failure callback is empty, so a
            // failed request leaves that key unset.
            if (flags.Active)
            {
                OwGameEventsDllWrapper.owgame_events_begin_info_transaction(_eventsHandle);
                if (flags.Enabled)
                {
                    SetInfo(StringTable2.aaia(462367943), StringTable2.aaia(462367880), StringTable2.aaia(462367953));
                }
                else
                {
                    SetInfo(StringTable2.aaia(462367943), StringTable2.aaia(462367880), StringTable2.aaia(462367975));
                }
                OwGameEventsDllWrapper.owgame_events_commit_info_transaction(_eventsHandle);
            }
        }, behaviour => { }));
        transactionRequest.Execute();

        OwGameEventsDllWrapper.owgame_events_begin_info_transaction(_eventsHandle);
        // Written at once from the authenticated user, unlike the request-driven values above.
        SetInfo(StringTable2.aaia(462370164), StringTable2.aaia(462392399), Authentication.User.Instance().Username);
        OwGameEventsDllWrapper.owgame_events_commit_info_transaction(_eventsHandle);
    }

    void OnRobotNameShown(string robotName)
    {
        OwGameEventsDllWrapper.owgame_events_begin_info_transaction(_eventsHandle);
        // The same robot name goes into both the info and the stats category in a single
        // transaction.
        SetInfo(StringTable2.aaia(462370164), StringTable2.aaia(462368004), robotName);
        SetInfo(StringTable2.aaia(462367891), StringTable2.aaia(462394580), robotName);
        OwGameEventsDllWrapper.owgame_events_commit_info_transaction(_eventsHandle);
    }

    void OnTrackingStarted()
    {
        _trackingCubes = true;
    }

    void OnTrackingStopped()
    {
        _trackingCubes = false;
    }

    void OnInitialCubesReady()
    {
        // Also switches tracking on, so later count changes are forwarded.
        _trackingCubes = true;
        OwGameEventsDllWrapper.owgame_events_begin_info_transaction(_eventsHandle);
        for (int i = 0; i < CubeDatabase.GetCubeTypeIds().Count; i++)
        {
            CubeTypeID cubeId = CubeDatabase.GetCubeTypeIds()[i];
            // Types without a registered key, or that the player owns none of, are skipped, and
            // their keys are left untouched.
            if (_cubeNames.ContainsKey(cubeId.ID) && CubeState.HasCube(cubeId))
            {
                SetInfo(StringTable2.aaia(462367931), _cubeNames[cubeId.ID], CubeState.GetCubeCount(cubeId).ToString());
            }
        }
        OwGameEventsDllWrapper.owgame_events_commit_info_transaction(_eventsHandle);
        // Unsubscribes so this full snapshot is written only once.
        TextEvents.RemoveGarageLoadedListener(OnInitialCubesReady);
    }

    void OnCubeCountChanged(CubeTypeID cubeId, uint count)
    {
        // Dropped while tracking is off or for types unknown at session creation; otherwise a
        // count of 3 is written as "3".
        if (_trackingCubes && _cubeNames.ContainsKey(cubeId.ID))
        {
            OwGameEventsDllWrapper.owgame_events_begin_info_transaction(_eventsHandle);
            SetInfo(StringTable2.aaia(462367931), _cubeNames[cubeId.ID], count.ToString());
            OwGameEventsDllWrapper.owgame_events_commit_info_transaction(_eventsHandle);
        }
    }

    void OnRobotShown(uint robotId)
    {
        // Requests stats for the shown robot; the answer lands in OnPlayerStats.
        IServiceRequest request = ServiceRequests.Create<IChapterRequest, uint?>(robotId)
            .SetAnswer(new ServiceAnswer<PlayerStatsResponse>(OnPlayerStats, OnPlayerStatsFailed));
        request.Execute();
    }

    void OnUintValue(uint value)
    {
        OwGameEventsDllWrapper.owgame_events_begin_info_transaction(_eventsHandle);
        SetInfo(StringTable2.aaia(462370164), StringTable2.aaia(462368161), value.ToString());
        OwGameEventsDllWrapper.owgame_events_commit_info_transaction(_eventsHandle);
        // One-shot: only the first value received is recorded.
        UintSignals.RemoveSelectionListener(OnUintValue);
    }

    void OnFloatValue(float value)
    {
        OwGameEventsDllWrapper.owgame_events_begin_info_transaction(_eventsHandle);
        // float.ToString uses the current culture, so 1.5 may be written as "1,5".
        SetInfo(StringTable2.aaia(462370164), StringTable2.aaia(462368207), value.ToString());
        OwGameEventsDllWrapper.owgame_events_commit_info_transaction(_eventsHandle);
        // One-shot, like OnUintValue.
        FloatSignals.RemoveFloatListener(OnFloatValue);
    }

    void OnLongValue(long value)
    {
        // Stays subscribed, so each new value overwrites this key.
        OwGameEventsDllWrapper.owgame_events_begin_info_transaction(_eventsHandle);
        SetInfo(StringTable2.aaia(462370164), StringTable2.aaia(462368216), value.ToString());
        OwGameEventsDllWrapper.owgame_events_commit_info_transaction(_eventsHandle);
    }

    void OnServerTime(DateTime time)
    {
        // Fields are joined by underscores without zero padding: day 5, month 3, year Y, hour 9,
        // minute 7 gives "5_3_Y_9_7".
        var builder = new StringBuilder();
        builder.Append(time.Day);
        builder.Append('_');
        builder.Append(time.Month);
        builder.Append('_');
        builder.Append(time.Year);
        builder.Append('_');
        builder.Append(time.Hour);
        builder.Append('_');
        builder.Append(time.Minute);
        OwGameEventsDllWrapper.owgame_events_begin_info_transaction(_eventsHandle);
        SetInfo(StringTable2.aaia(462370164), StringTable2.aaia(462368229), builder.ToString());
        OwGameEventsDllWrapper.owgame_events_commit_info_transaction(_eventsHandle);
    }

    void OnServerTimeFailed(ServiceBehaviour behaviour)
    {
        // The failure is only reported, and the time key stays unset.
        ErrorReporter.Report(behaviour);
    }

    void OnUserName(string userName)
    {
        OwGameEventsDllWrapper.owgame_events_begin_info_transaction(_eventsHandle);
        SetInfo(StringTable2.aaia(462370164), StringTable2.aaia(462368244), userName);
        OwGameEventsDllWrapper.owgame_events_commit_info_transaction(_eventsHandle);
    }

    void OnUserNameFailed(ServiceBehaviour behaviour)
    {
        ErrorReporter.Report(behaviour);
    }

    void OnCategoriesReceived(HashSet<string> categories)
    {
        int count = 0;
        _categoryList = string.Empty;
        foreach (string category in categories)
        {
            _categoryList += category;
            count++;
            // Appends the separator after every item except the last, so {a, b, c} gives a, sep,
            // b, sep, c. An empty set writes an empty string, and HashSet gives no guaranteed
            // order.
            if (categories.Count != count)
            {
                _categoryList += StringTable2.aaia(462409910);
            }
        }
        OwGameEventsDllWrapper.owgame_events_begin_info_transaction(_eventsHandle);
        SetInfo(StringTable2.aaia(462370164), StringTable2.aaia(462368043), _categoryList);
        OwGameEventsDllWrapper.owgame_events_commit_info_transaction(_eventsHandle);
    }

    void OnCategoriesFailed(ServiceBehaviour behaviour)
    {
        RemoteLogger.LogErrorDetails(behaviour.errorTitle, behaviour.errorBody, null, null);
        // Logs to the remote logger with the shared context and also to the console.
        Utility.Console.LogError(behaviour.errorTitle + StringTable2.aaia(462421034) + behaviour.errorBody, true);
    }

    void OnPlayerStats(PlayerStatsResponse stats)
    {
        _statValue = stats.CubeCount;
        OwGameEventsDllWrapper.owgame_events_begin_info_transaction(_eventsHandle);
        // Movement and weapon item categories are joined with the same separator used for the
        // category list.
        string movement = StringUtil.EnumListToString<MovementCategory>(StringTable2.aaia(462409910), stats.MovementCategories);
        SetInfo(StringTable2.aaia(462367891), StringTable2.aaia(462368050), movement);
        string items = StringUtil.EnumListToString<ItemCategory>(StringTable2.aaia(462409910), stats.Weapons.GetItemCategories());
        SetInfo(StringTable2.aaia(462367891), StringTable2.aaia(462368094), items);
        // The cube count is written from the stored _statValue.
        SetInfo(StringTable2.aaia(462367891), StringTable2.aaia(462368122), _statValue.ToString());
        OwGameEventsDllWrapper.owgame_events_commit_info_transaction(_eventsHandle);
    }

    void OnPlayerStatsFailed(ServiceBehaviour behaviour)
    {
        ErrorReporter.Report(behaviour);
    }

    void OnStatusValue(uint value)
    {
        OwGameEventsDllWrapper.owgame_events_begin_info_transaction(_eventsHandle);
        // Overwritten on each status signal; this handler stays subscribed.
        SetInfo(StringTable2.aaia(462367891), StringTable2.aaia(462368108), value.ToString());
        OwGameEventsDllWrapper.owgame_events_commit_info_transaction(_eventsHandle);
    }

    void SetInfo(string category, string key, string value)
    {
        // Opens no transaction itself, so callers must bracket it with begin and commit. The
        // length passed is the encoded string's UTF-16 char count, not the raw value's.
        string encoded = StringEncoder.Encode(value);
        uint length = (uint)encoded.Length;
        OwGameEventsDllWrapper.owgame_events_set_info_key(_eventsHandle, category, key, length, encoded);
    }
}
