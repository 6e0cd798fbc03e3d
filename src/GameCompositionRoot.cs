using Svelto.Context;
using Svelto.Factories;
using Svelto.IoC;
using Svelto.ServiceLayer;
using Svelto.Ticker;
using SinglePlayerServiceLayer.Photon;

/// <summary>
/// Builds the container, binds the game's classes, and starts them as the framework does.
/// </summary>
internal sealed partial class GameCompositionRoot : ICompositionRoot
{
	readonly ContextNotifier notifier = new ContextNotifier();
	readonly ITicker ticker = new UnityTicker();
	IContainer container;
	StartupSequence startupSequence;
	UnityContext context;

	public bool IsStartupDone
	{
		get { return startupSequence != null && startupSequence.IsDone; }
	}

	public IContainer Container
	{
		get { return container; }
	}

	public void OnContextCreated(UnityContext context)
	{
		this.context = context;
		container = new Container(notifier);
		GameServiceRequestFactory requestFactory = new GameServiceRequestFactory();
		container.Bind<IContainer>().AsInstance(container);
		container.Bind<IServiceRequestFactory>().AsInstance(requestFactory);
		container.Bind<ServiceRequestFactory>().AsInstance(requestFactory);
		container.Bind<CommandFactory>().AsInstance(new CommandFactory(container));
		container.Bind<ITutorialScreenController>().AsSingle<TutorialScreenController>();
		container.Bind<afi>().AsSingle<StartupLogger>();
		container.Bind<bxa>().AsSingle<ResetFlagObserver>();
		container.BindSelf<ServiceLifetimeManager>();
		container.BindSelf<IntObservable>();
		container.BindSelf<DisconnectInfo>();
		container.BindSelf<ProxyCommandRunner>();
		container.BindSelf<PreReleaseGate>();
		container.BindSelf<StartupDataLoader>();
		container.BindSelf<StartupBootstrap>();
		container.BindSelf<StartupSequence>();
		container.Bind<ITicker>().AsInstance(ticker);
		container.Bind<IGameObjectFactory>().AsInstance(new GameObjectFactory());
		container.Bind<InputBlockerService>().AsSingle<GuiScreenManager>();
		container.Bind<IGuiScreenManager>().AsSingle<GuiScreenManager>();
		container.Bind<LongEventSource>().AsSingle<ConnectionStatusNotifier>();
		container.BindSelf<LoadingScreenController>();
		container.BindSelf<acg>();
		container.BindSelf<DelayedServiceRequester>();
		container.BindSelf<ServiceDataLoader>();
		container.Bind<FeatureFlags>().AsSingle<MatchFlow>();
		container.BindSelf<CallbackRegistry>();
		container.BindSelf<PlayerIdProvider>();
		BindSocial();
		StartServiceEvents();
		ErrorLogRouter.RegisterLogger();
	}

	public void OnContextInitialized()
	{
		container.Build<afi>();
		container.Build<bxa>();
		container.Build<PreReleaseGate>();
		container.Build<StartupDataLoader>();
		container.Build<LongEventSource>();
		container.Build<ServiceDataLoader>();
		ticker.Add(container.Build<DelayedServiceRequester>());
		StartupBootstrap bootstrap = container.Build<StartupBootstrap>();
		startupSequence = container.Build<StartupSequence>();
		BuildSocialGui();
		notifier.NotifyFrameworkInitialized();
		Svelto.Tasks.TaskRunner.Instance.Run(bootstrap.Run());
	}

	/// <summary>
	/// Creates the event handler modules, binds them for their listeners and hands them the
	/// lobby's and the single-player server's events.
	/// </summary>
	void StartServiceEvents()
	{
		System.Collections.Generic.Dictionary<System.Type, IModule> modules = new ServiceEventContext().CreateModules();
		container.Bind<dfg>().AsInstance((dfg)modules[typeof(dfg)]);
		container.Bind<bwt>().AsInstance((bwt)modules[typeof(bwt)]);
		StartSocialEvents(modules);
		new LobbyEventHandler(ServiceConnection.Lobby);
		new EventHandlerBase<SinglePlayerEventCode>(ServiceConnection.SinglePlayer, EventRegistry.GetInstance().GetSinglePlayerEvents());
		ServiceConnection.SinglePlayer.Connect();
	}

	public void OnContextDestroyed()
	{
		notifier.NotifyFrameworkDeinitialized();
	}
}
