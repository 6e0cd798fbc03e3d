using Svelto.Context;
using Svelto.IoC;
using Svelto.ServiceLayer;

/// <summary>
/// Builds the container, binds the game's classes, and starts them as the framework does.
/// </summary>
internal sealed class GameCompositionRoot : ICompositionRoot
{
	readonly ContextNotifier notifier = new ContextNotifier();
	IContainer container;
	StartupSequence startupSequence;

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
		ErrorLogRouter.RegisterLogger();
	}

	public void OnContextInitialized()
	{
		container.Build<afi>();
		container.Build<bxa>();
		container.Build<PreReleaseGate>();
		container.Build<StartupDataLoader>();
		StartupBootstrap bootstrap = container.Build<StartupBootstrap>();
		startupSequence = container.Build<StartupSequence>();
		notifier.NotifyFrameworkInitialized();
		Svelto.Tasks.TaskRunner.Instance.Run(bootstrap.Run());
	}

	public void OnContextDestroyed()
	{
		notifier.NotifyFrameworkDeinitialized();
	}
}
