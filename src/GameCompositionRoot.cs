using Svelto.Context;
using Svelto.Factories;
using Svelto.IoC;
using Svelto.ServiceLayer;
using Svelto.Ticker;
using SinglePlayerServiceLayer.Photon;
using UnityEngine;

/// <summary>
/// Builds the container, binds the game's classes, and starts them as the framework does.
/// </summary>
internal sealed partial class GameCompositionRoot : ICompositionRoot
{
	/// <summary>
	/// The container gets this notifier, and the framework's start and end are raised through it.
	/// </summary>
	readonly ContextNotifier notifier = new ContextNotifier();
	readonly ITicker ticker = new UnityTicker();
	IContainer container;
	StartupSequence startupSequence;
	GameObject garageMachine;
	GameObject audioGroups;
	GameObject menuViews;
	UnityContext context;

	public bool IsStartupDone
	{
		// This is false until OnContextInitialized builds the startup sequence; after that it
		// follows IsDone.
		get { return startupSequence != null && startupSequence.IsDone; }
	}

	public IContainer Container
	{
		get { return container; }
	}

	public void OnContextCreated(UnityContext context)
	{
		this.context = context;
		// Every binding goes into this container, and OnContextInitialized later builds from it.
		container = new Container(notifier);
		GameServiceRequestFactory requestFactory = new GameServiceRequestFactory();
		container.Bind<IContainer>().AsInstance(container);
		// The same factory instance answers both the interface and the concrete type.
		container.Bind<IServiceRequestFactory>().AsInstance(requestFactory);
		container.Bind<ServiceRequestFactory>().AsInstance(requestFactory);
		container.Bind<CommandFactory>().AsInstance(new CommandFactory(container));
		container.Bind<ITutorialScreenController>().AsSingle<TutorialScreenController>();
		container.Bind<afi>().AsSingle<StartupLogger>();
		container.Bind<IResettable>().AsSingle<ResetFlagObserver>();
		container.BindSelf<ServiceLifetimeManager>();
		container.BindSelf<IntObservable>();
		container.BindSelf<DisconnectInfo>();
		container.BindSelf<ProxyCommandRunner>();
		container.BindSelf<PreReleaseGate>();
		container.BindSelf<StartupDataLoader>();
		container.BindSelf<StartupBootstrap>();
		container.BindSelf<StartupSequence>();
		container.Bind<ITicker>().AsInstance(ticker);
		container.Bind<IGameObjectFactory>().AsInstance(new GameObjectFactory(container));
		container.Bind<InputBlockerService>().AsSingle<GuiScreenManager>();
		container.Bind<IGuiScreenManager>().AsSingle<GuiScreenManager>();
		container.Bind<LongEventSource>().AsSingle<ConnectionStatusNotifier>();
		container.BindSelf<LoadingScreenController>();
		container.BindSelf<ChangeTracker>();
		container.BindSelf<DelayedServiceRequester>();
		container.BindSelf<ServiceDataLoader>();
		container.Bind<FeatureFlags>().AsSingle<MatchFlow>();
		container.BindSelf<CallbackRegistry>();
		container.BindSelf<PlayerIdProvider>();
		container.BindSelf<ChannelRegistry>();
		container.Bind<IChatDataProvider>().AsSingle<ChatDataProvider>();
		container.Bind<IChatPresenter>().AsSingle<ChatPresenter>();
		container.BindSelf<ChatFilterPresenter>();
		container.BindSelf<LocalizationSettings>();
		container.BindSelf<ProfanityFilter>();
		// All bindings are made before StartServiceEvents connects to the single-player server.
		BindGarage();
		BindSocial();
		BindTelemetry();
		StartServiceEvents();
		ErrorLogRouter.RegisterLogger();
	}

	public void OnContextInitialized()
	{
		// These are built only for their side effects; the results are discarded.
		container.Build<afi>();
		container.Build<IResettable>();
		container.Build<PreReleaseGate>();
		container.Build<StartupDataLoader>();
		container.Build<LongEventSource>();
		container.Build<ServiceDataLoader>();
		container.Build<ChannelRegistry>();
		// The profanity rules are loaded once, for the language current at this moment.
		container.Build<ProfanityFilter>().LoadRules(Localization.language);
		// The ticker drives the delayed requester from here on.
		ticker.Add(container.Build<DelayedServiceRequester>());
		StartupBootstrap bootstrap = container.Build<StartupBootstrap>();
		// This is assigned before the bootstrap runs, so IsStartupDone can follow the sequence.
		startupSequence = container.Build<StartupSequence>();
		StartGarage();
		BuildSocialGui();
		container.Build<GameEventsReporter>();
		// Listeners hear that the framework started only after the garage and social GUI exist.
		notifier.NotifyFrameworkInitialized();
		// The bootstrap is started last, once everything above has been built.
		Svelto.Tasks.TaskRunner.Instance.Run(bootstrap.Run());
	}

	/// <summary>
	/// Creates the event handler modules, binds them for their listeners and hands them the
	/// lobby's and the single-player server's events.
	/// </summary>
	void StartServiceEvents()
	{
		// Modules are keyed by interface type. A missing key throws KeyNotFoundException, and a
		// module not implementing the interface fails the cast.
		System.Collections.Generic.Dictionary<System.Type, IModule> modules = new ServiceEventContext().CreateModules();
		container.Bind<ILobbyErrorEventHandler>().AsInstance((ILobbyErrorEventHandler)modules[typeof(ILobbyErrorEventHandler)]);
		container.Bind<INoRobotFoundHandler>().AsInstance((INoRobotFoundHandler)modules[typeof(INoRobotFoundHandler)]);
		StartSocialEvents(modules);
		// The handler is constructed here and not kept by this class.
		new LobbyEventHandler(ServiceConnection.Lobby);
		new EventHandlerBase<SinglePlayerEventCode>(ServiceConnection.SinglePlayer, EventRegistry.GetInstance().GetSinglePlayerEvents());
		// The connection opens only after the single-player handler has been created with its
		// event table.
		ServiceConnection.SinglePlayer.Connect();
	}

	/// <summary>
	/// The garage: its slots, its cube world on the garage machine's grid, the upload, sale and
	/// thumbnail of its robots; premium, the menus' screens, volumes and settings.
	/// </summary>
	void BindGarage()
	{
		// This object owns the garage grid's transform; OnContextDestroyed destroys it.
		garageMachine = new GameObject("GarageMachine");
		CubeLimits limits = new CubeLimits();
		CubeTypeList cubeTypes = new CubeTypeList();
		System.Collections.Generic.Dictionary<uint, CubeTypeData> types = new System.Collections.Generic.Dictionary<uint, CubeTypeData>();
		// Types are keyed by id, so a later type with the same id replaces an earlier one. The
		// prefab path doubles as the name key. Resources.Load returns null when nothing is at that
		// path.
		foreach (Servers.BattleServer.CubeType type in Servers.BattleServer.cubeTypes)
			types[type.id] = new CubeTypeData { cubeType = new CubeTypeID(type.id), prefab = Resources.Load<GameObject>(type.prefab), weight = type.weight, nameStrKey = type.prefab };
		cubeTypes.LoadCubeTypes(types);
		// The grid takes byte.MaxValue, 255, on each axis.
		container.Bind<CubeEventSource>().AsInstance(new MachineCubeGrid(garageMachine.transform, new Byte3(byte.MaxValue, byte.MaxValue, byte.MaxValue)));
		container.Bind<CubeTypeDatabase>().AsInstance(cubeTypes);
		container.Bind<ISpawnFactory>().AsSingle<CubeFactory>();
		// One CubeLimits instance serves both interfaces. StartGarage casts the EntrySource back
		// to CubeLimits, so this binding must stay a CubeLimits.
		container.Bind<ISelectionSource>().AsInstance(limits);
		container.Bind<EntrySource>().AsInstance(limits);
		container.Bind<IUintListeners>().AsSingle<CubeCountTracker>();
		container.Bind<StatsUpdateRegistry>().AsSingle<StyleController>();
		container.Bind<ICubeWorld>().AsSingle<GarageCubeWorld>();
		container.Bind<TextEventSource>().AsSingle<GarageSlots>();
		container.Bind<SlotRegistry>().AsSingle<GarageSlots>();
		container.Bind<IModalEventSource>().AsSingle<GuiScreenManager>();
		container.Bind<IBoolReceiver>().AsSingle<GuiScreenManager>();
		container.Bind<IUserInputMask>().AsSingle<NoOpInputCategoryHandler>();
		// StartGarage casts the IPremiumTimer result to PremiumTracker, so that binding must keep
		// that type.
		container.Bind<IPremiumStateProvider>().AsSingle<PremiumTracker>();
		container.Bind<IPremiumTimer>().AsSingle<PremiumTracker>();
		container.Bind<IPremiumExpiryEvents>().AsSingle<PremiumTracker>();
		container.Bind<IDataStorage>().AsSingle<DataStorage>();
		container.Bind<IPopupFactory>().AsSingle<PopupFactory>();
		container.Bind<IVolumeSettings>().AsSingle<VolumeSettings>();
		// VolumeController is bound as IReleasable, released on destroy, and as itself, which
		// receives the audio groups in StartGarage.
		container.Bind<IReleasable>().AsSingle<VolumeController>();
		container.BindSelf<VolumeController>();
		container.BindSelf<VolumeChangedEvent>();
		container.BindSelf<SubmissionTracker>();
		container.BindSelf<LockedCubesDialog>();
		container.BindSelf<RobotValidator>();
		container.BindSelf<Mothership.Garage.Thumbnail.ThumbnailStorage>();
		container.BindSelf<TriggerUploadPresenter>();
		container.BindSelf<GarageThumbnailController>();
		container.BindSelf<SellRobotController>();
		container.BindSelf<PremiumBonusScreen>();
		container.BindSelf<LevelUpScreenController>();
		container.BindSelf<LeagueScreenComponent>();
		container.BindSelf<PauseMenuComponent>();
	}

	/// <summary>
	/// Before the framework starts: the volumes get their audio groups, the cube limits, garage and
	/// premium load, the screens register, the presenters listen and the default key bindings apply.
	/// </summary>
	void StartGarage()
	{
		// Its three group components go to VolumeController in this order. OnContextDestroyed
		// destroys the object.
		audioGroups = new GameObject("AudioGroups");
		container.Build<VolumeController>().SetGroups(audioGroups.AddComponent<Fabric.GroupComponent>(), audioGroups.AddComponent<Fabric.GroupComponent>(), audioGroups.AddComponent<Fabric.GroupComponent>());
		container.Build<IUintListeners>();
		// The limits request is handed the same CubeLimits instance bound above.
		container.Build<IServiceRequestFactory>().Create<CubeLimitsRequest, CubeLimits>((CubeLimits)container.Build<EntrySource>()).Execute();
		container.Build<TextEventSource>();
		ticker.Add((PremiumTracker)container.Build<IPremiumTimer>());
		// Screens register in this order: pause menu, league, level-up.
		container.Build<IGuiScreenManager>().RegisterScreens(new IGuiStateProvider[] { container.Build<PauseMenuComponent>(), container.Build<LeagueScreenComponent>(), container.Build<LevelUpScreenController>() });
		BuildMenuViews();
		new KeyBindingDispatcher(new InputDispatcher(), 1, 0).DispatchKeyBindings(0, Rewired.ControllerType.Keyboard);
	}

	/// <summary>
	/// The menu scene's views, hidden until shown, each handed to what drives it: the upload
	/// views and the thumbnail camera, the garage's slot list, the sell dialog, the pause menu,
	/// the league and level-up screens and the recycler and forge panels.
	/// </summary>
	void BuildMenuViews()
	{
		// This is the parent of every view made by View<T>, so destroying it removes them all.
		menuViews = new GameObject("MenuViews");
		// One thumbnail creator is shared by the upload presenter and the garage thumbnails.
		Mothership.Garage.Thumbnail.ThumbnailCreator thumbnails = View<Mothership.Garage.Thumbnail.ThumbnailCreator>();
		TriggerUploadPresenter upload = container.Build<TriggerUploadPresenter>();
		upload.BindTriggerView(View<TriggerUploadView>());
		upload.BindSubmissionView(View<RobotSubmissionView>());
		upload.BindThumbnailCreator(thumbnails);
		GarageThumbnailController garageThumbnails = container.Build<GarageThumbnailController>();
		garageThumbnails.SetThumbnailCreator(thumbnails);
		garageThumbnails.SetThumbnailReadyCallback(View<GarageSlotView>().ShowThumbnail);
		container.Build<SellRobotController>().SetDialog(View<SellRobotDialog>());
		container.Build<PauseMenuComponent>().OnInteraction(View<PauseMenuWidgetMothership>());
		container.Build<LeagueScreenComponent>().SetScreen(View<Mothership.LeagueScreen>());
		container.Build<LevelUpScreenController>().BindWidget(View<LevelUpMothershipWidget>());
		PremiumBonusScreen premium = container.Build<PremiumBonusScreen>();
		// Recycler and forge each get a separate CubeRecycler view.
		premium.RegisterRecycler(Mothership.Recycler.ScreenType.Recycler, RecyclerView());
		premium.RegisterRecycler(Mothership.Recycler.ScreenType.Forge, RecyclerView());
	}

	/// <summary>
	/// Each call makes a new child of menuViews named after the component type. menuViews must
	/// already exist.
	/// </summary>
	T View<T>() where T : Component, new()
	{
		GameObject view = new GameObject(typeof(T).Name);
		view.transform.parent = menuViews.transform;
		// The view is deactivated before AddComponent, so the component's Awake waits until the
		// view is first shown.
		view.SetActive(false);
		return view.AddComponent<T>();
	}

	Mothership.Recycler.CubeRecycler RecyclerView()
	{
		Mothership.Recycler.CubeRecycler recycler = View<Mothership.Recycler.CubeRecycler>();
		recycler.PremiumBonusButtonLabel = recycler.gameObject.AddComponent<UILabel>();
		recycler.PremiumBonusActiveLabel = recycler.gameObject.AddComponent<UILabel>();
		// The premium objects are children of the recycler, so they share its visibility and are
		// destroyed with it.
		recycler.GetPremiumGameObject = new GameObject("GetPremium");
		recycler.GetPremiumGameObject.transform.parent = recycler.transform;
		recycler.HasPremiumGameObject = new GameObject("HasPremium");
		recycler.HasPremiumGameObject.transform.parent = recycler.transform;
		return recycler;
	}

	public void OnContextDestroyed()
	{
		// Listeners hear the end first, while the container and its objects still exist.
		notifier.NotifyFrameworkDeinitialized();
		// Releasing and clearing happen before the objects they may use are destroyed.
		container.Build<IReleasable>().Release();
		container.Build<ICubeWorld>().ClearWorld();
		Object.Destroy(garageMachine);
		Object.Destroy(audioGroups);
		Object.Destroy(menuViews);
	}
}
