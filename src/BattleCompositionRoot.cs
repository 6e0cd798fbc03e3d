using System.Collections;
using System.Collections.Generic;
using Network.Events;
using Servers;
using Simulation.Hardware.Modules;
using Simulation.Hardware.Movement;
using Simulation.Hardware.Weapons;
using Simulation.SinglePlayer;
using Simulation.SinglePlayer.PowerConsumption;
using Svelto.Context;
using Svelto.ECS;
using Svelto.Factories;
using Svelto.IoC;
using Svelto.Observer;
using Svelto.ServiceLayer;
using Svelto.Tasks;
using Svelto.Ticker;
using UnityEngine;
using UnityEngine.Networking;

/// <summary>
/// Builds the battle as the engine loads its scene: binds the battle's classes, loads the weapon
/// table, builds each robot of the match the battle server starts, with the entities of its parts
/// in the engines root, connects to the battle server, and lets the ticker tick the engines each
/// frame and physics step.
/// </summary>
internal sealed class BattleCompositionRoot : ICompositionRoot
{
	/// <summary>
	/// A robot of the battle: its machine object and cube grid, and what the battle keeps of its
	/// cubes: their views, how they hang together from the first cube, and their bounds.
	/// </summary>
	internal sealed class Robot
	{
		public BattleServer.Robot data;
		public GameObject machine;
		public MachineCubeGrid grid;
		public readonly List<ViewBinding> views = new List<ViewBinding>();
		/// <summary>
		/// Keyed by cell and filled by ConnectCubes, it holds only cubes reachable from the first
		/// cube.
		/// </summary>
		public readonly Dictionary<Byte3, ConnectionNode> connections = new Dictionary<Byte3, ConnectionNode>();
		public CompoundBoundsNode bounds;
		public readonly List<WeaponSlot> weaponSlots = new List<WeaponSlot>();
	}

	readonly ContextNotifier notifier = new ContextNotifier();
	readonly List<Robot> robots = new List<Robot>();
	readonly List<ITickableBase> tickables = new List<ITickableBase>();
	readonly NetworkClient client = new NetworkClient();
	IContainer container;
	UnityTicker ticker;
	EnginesRoot enginesRoot;
	GameObject ground;
	GameObject pauseMenu;
	readonly List<GameObject> teamBases = new List<GameObject>();
	GameObject mainCamera;
	GameObject minimap;
	GameObject hud;
	readonly List<GameObject> towers = new List<GameObject>();
	BattleServer server;

	/// <summary>
	/// True once the robots are built and the battle server connection is up.
	/// </summary>
	public bool IsStarted { get; private set; }

	public BattleServer Server
	{
		get { return server; }
	}

	public IContainer Container
	{
		get { return container; }
	}

	public List<Robot> Robots
	{
		get { return robots; }
	}

	public IEngineNodeDB Nodes
	{
		get { return enginesRoot; }
	}

	public void OnContextCreated(UnityContext context)
	{
		container = new Container(notifier);
		Observable<MachineStunnedData> stuns = new Observable<MachineStunnedData>();
		BattlePlayers players = new BattlePlayers();
		CubeLimits limits = new CubeLimits();
		InstanceIdObservable instanceIds = new InstanceIdObservable();
		BattleNetwork network = new BattleNetwork(client);
		GameServiceRequestFactory requestFactory = new GameServiceRequestFactory();
		// The container binds itself, so the classes it builds can build more through it.
		container.Bind<IContainer>().AsInstance(container);
		container.Bind<IServiceRequestFactory>().AsInstance(requestFactory);
		container.Bind<ServiceRequestFactory>().AsInstance(requestFactory);
		container.Bind<INetworkCommandSender>().AsInstance(network);
		container.Bind<INetworkService>().AsInstance(new NetworkConnector(network, client));
		container.Bind<CommandFactory>().AsInstance(new CommandFactory(container));
		container.Bind<Observable<MachineStunnedData>>().AsInstance(stuns);
		container.Bind<MachineStunObserver>().AsInstance(new MachineStunObserver(stuns));
		// One BattlePlayers object answers for all four of these types, so state set through one
		// is seen through the others.
		container.Bind<BattlePlayers>().AsInstance(players);
		container.Bind<TargetRegistry>().AsInstance(players);
		container.Bind<IAssetLoader>().AsInstance(players);
		container.Bind<EntityValidator>().AsInstance(players);
		// Likewise, one CubeLimits serves all three types, so the tiers set in StartBattle reach
		// each of them.
		container.Bind<CubeLimits>().AsInstance(limits);
		container.Bind<ISelectionSource>().AsInstance(limits);
		container.Bind<EntrySource>().AsInstance(limits);
		container.Bind<InstanceIdObservable>().AsInstance(instanceIds);
		container.Bind<IInstanceIdDispatcher>().AsInstance(instanceIds);
		container.Bind<CubeTypeDatabase>().AsInstance(new CubeTypeList());
		container.Bind<IGameObjectFactory>().AsInstance(new GameObjectFactory(container));
		container.Bind<ISpawnFactory>().AsSingle<CubeSpawnAdapter>();
		container.Bind<IUserInputMask>().AsSingle<InputMask>();
		container.Bind<IObjectFactory>().AsSingle<CubeCellLookup>();
		container.Bind<IGuiScreenManager>().AsSingle<GuiScreenManager>();
		container.BindSelf<CubeFactory>();
		container.BindSelf<DisconnectInfo>();
		container.BindSelf<TargetObjectRegistry>();
		container.BindSelf<MessageBus>();
		container.BindSelf<PhysicsSettingsProvider>();
		container.BindSelf<InjectingFactory>();
		container.BindSelf<AerofoilController>();
		container.BindSelf<MechControllerRegistry>();
		container.BindSelf<WorldSwitchInput>();
		container.BindSelf<CubeCountTracker>();
		container.BindSelf<CubeActionService>();
		container.BindSelf<SubMenuSwapEngine>();
		container.Bind<ScoreService>().AsSingle<ScoreBoard>();
		container.Bind<FeatureFlags>().AsSingle<MatchFlow>();
		container.Bind<WeaponHitResolver>().AsSingle<HitResolver>();
		container.Bind<IWorldSwitchController>().AsSingle<WorldSwitchController>();
		container.BindSelf<EntityChangeNotifier>();
		container.BindSelf<TargetEventHub>();
		container.BindSelf<TargetingState>();
		container.BindSelf<HardPointImpactRegister>();
		container.BindSelf<FireDispatcher>();
		container.BindSelf<DamageImpactSveltoEntitiesFactory>();
		container.BindSelf<WeaponFeedbackService>();
		container.BindSelf<WeaponUsageTracker>();
		container.BindSelf<PlayerTargetWatcher>();
		container.BindSelf<WeaponTargetingCoordinator>();
		container.Bind<ProgressStorage>().AsSingle<WeaponTargetingCoordinator>();
		container.BindSelf<PingEventDispatcher>();
		container.BindSelf<MapBoundsProvider>();
		container.BindSelf<EmpTargetingLocatorPool>();
		container.BindSelf<CrackDecalPool>();
		container.BindSelf<ParticleSystemPool>();
		container.Bind<BodyRegistry>().AsSingle<TargetObjectRegistry>();
		container.Bind<StatsUpdateRegistry>().AsSingle<StyleController>();
		container.Bind<ICubeTypeSelector>().AsSingle<CubeTypeSelector>();
		container.Bind<IUintListeners>().AsSingle<CubeCountTracker>();
		container.Bind<IMonoBehaviourFactory>().AsSingle<MonoBehaviourFactory>();
		container.Bind<IRespawnService>().AsSingle<RespawnService>();
		container.Bind<IDestructionBroadcaster>().AsSingle<DestructionBroadcaster>();
		container.Bind<TowerSoundFactory>().AsSingle<TowerSounds>();
		container.Bind<IEffectSpawner>().AsSingle<EffectSpawner>();
		container.BindSelf<DestructionBroadcaster>();
		container.BindSelf<ScoreBoard>();
		container.BindSelf<DamageRegistry>();
		container.BindSelf<StatRecorder>();
		container.BindSelf<SpawnRecords>();
		container.BindSelf<StatsObserverRegistry>();
		container.BindSelf<PlayerIdProvider>();
		container.BindSelf<ShipStats>();
		container.BindSelf<ServiceLifetimeManager>();
		container.BindSelf<ActionChannel>();
		container.BindSelf<MirrorModeState>();
		container.BindSelf<BuildModeSelection>();
		container.BindSelf<PlayerSpawnConfig>();
		container.BindSelf<BattleSettings>();
		container.BindSelf<LocalPlayerSetup>();
		container.BindSelf<PlayerSpawner>();
		container.BindSelf<HeadLightController>();
		container.BindSelf<SurrenderVoteTimer>();
		container.BindSelf<SurrenderVotePresenter>();
		container.BindSelf<TeamDeathmatchStatsPresenter>();
		container.BindSelf<TeamBaseStatsPresenter>();
		container.BindSelf<CpuPowerGaugePresenter>();
		container.BindSelf<KillBonusService>();
		container.BindSelf<AssistBonusTracker>();
		container.BindSelf<CubeDestroyBonusTracker>();
		container.BindSelf<TowerRemovalService>();
		container.BindSelf<TowerChunkRegistry>();
		container.BindSelf<TowerPresentation>();
		container.BindSelf<TowerColliderSwitch>();
		container.Bind<IBoolReceiver>().AsSingle<GuiScreenManager>();
		container.BindSelf<WeaponSwitchNotifier>();
		container.BindSelf<WeaponSwitchAudioPlayer>();
		container.BindSelf<PauseMenuComponent>();
		BindTelemetry();
	}

	/// <summary>
	/// The battle's events that telemetry reports, and the game-events session it reports to.
	/// </summary>
	void BindTelemetry()
	{
		container.Bind<INetworkSession>().AsSingle<GameEventsConnector>();
		container.Bind<SignalBus>().AsSingle<PauseMenuComponent>();
		container.Bind<IEventDispatcher>().AsSingle<LootCubeEvents>();
		container.BindSelf<ShieldEvents>();
		container.BindSelf<ShipNames>();
		container.BindSelf<PlayerStateEvents>();
		container.BindSelf<WeaponContext>();
	}

	/// <summary>
	/// The machines and their grids come first, so the local grid can be bound; then the services
	/// start; then the cubes are spawned and each robot's player joins.
	/// </summary>
	public void OnContextInitialized()
	{
		// Returns at once; the battle starts over later frames, and IsStarted marks when it is
		// done.
		TaskRunner.Instance.Run(StartBattle());
	}

	/// <summary>
	/// The weapon table comes first, as the weapons are built from it, and the AI combat stats the
	/// AI power engine asks for meanwhile, which a server answers within two frames.
	/// </summary>
	IEnumerator StartBattle()
	{
		bool loaded = false;
		server = new BattleServer();
		BattleServer.Match match = server.StartMatch();
		Dictionary<string, PlayerDataDependency> players = new Dictionary<string, PlayerDataDependency>();
		foreach (BattleServer.Robot data in match.robots)
			players["player" + data.playerId] = new PlayerDataDependency { PlayerId = data.playerId, TeamId = data.teamId, IsLocal = data.isLocal };
		container.Build<PlayerIdProvider>().SetPlayerDataDependency(players);
		AiPowerEngine aiPower = container.Inject(new AiPowerEngine());
		// The answer only sets loaded; if it never comes, the loop below never ends and nothing
		// after it runs.
		container.Build<IServiceRequestFactory>().Create<IWeaponStatsLoader>().SetAnswer(new ServiceAnswer<IDictionary<int, WeaponStatsData>>(table => loaded = true)).Execute();
		while (!loaded)
			yield return null;
		// Three more frames pass, one more than the two the AI stats answer takes.
		for (int frame = 0; frame < 3; frame++)
			yield return null;
		// This must be set here, since AddEngines and the destroyed-cube handler below read it;
		// against bots it is false.
		FeatureFlags.isClient = !match.againstBots;
		StartBattleScreens();
		Dictionary<uint, CubeTypeData> cubeTypes = new Dictionary<uint, CubeTypeData>();
		foreach (BattleServer.CubeType type in match.cubeTypes)
			cubeTypes[type.id] = new CubeTypeData { cubeType = new CubeTypeID(type.id), prefab = Resources.Load<GameObject>(type.prefab), weight = type.weight, value = type.value, health = type.health };
		container.Build<CubeTypeDatabase>().LoadCubeTypes(cubeTypes);
		ground = new GameObject("Ground");
		// The 1000 by 1 by 1000 box centred at y -0.5 puts the ground's top at y 0 and its edges
		// at -500 and 500 in x and z.
		ground.transform.position = new Vector3(0f, -0.5f, 0f);
		ground.AddComponent<BoxCollider>().size = new Vector3(1000f, 1f, 1000f);

		MachineInputWrapper localInput = null;
		foreach (BattleServer.Robot data in match.robots)
		{
			Robot robot = NewMachine(data);
			if (data.isLocal)
			{
				// Bound before the ticker and the services below are built, so anything built
				// later that asks for CubeEventSource gets the local robot's grid.
				container.Bind<CubeEventSource>().AsInstance(robot.grid);
				List<RangeEntry> tiers = new List<RangeEntry>();
				foreach (uint limit in match.tierLimits)
					tiers.Add(new RangeEntry { maxCubes = limit });
				// Tiers keep the order of match.tierLimits, and they are set before the tier that
				// picks among them.
				container.Build<CubeLimits>().SetTiers(tiers);
				container.Build<CubeLimits>().SetTier(data.tier);
			}
		}

		ticker = new UnityTicker();
		container.Bind<ITicker>().AsInstance(ticker);
		foreach (Robot robot in robots)
			if (robot.data.isLocal)
				container.Build<PlayerSpawner>().SpawnPlayer(new SpawnedPlayer(robot.machine.GetComponent<Rigidbody>()), new SpawnLocation(new SpawningPoint()), true);
		// Find returns null when no robot is local, and this line then throws.
		localInput = robots.Find(robot => robot.data.isLocal).machine.GetComponent<MachineInputWrapper>();
		CharacterInputNotifier characterInput = new CharacterInputNotifier();
		characterInput.AddCharacterInputHandler(localInput.HandleCharacterInput);
		characterInput.AddCharacterInputHandler(container.Build<SurrenderVotePresenter>().HandleCharacterInput);
		Tick(new CharacterInputEngine(characterInput, container.Build<WorldSwitchInput>()));
		Tick(container.Build<MechControllerRegistry>());
		Tick(container.Build<AerofoilController>());
		Tick(container.Build<HeadLightController>());
		Tick(container.Build<SurrenderVotePresenter>());
		CubeDestroyBonusTracker destroyedCubes = container.Build<CubeDestroyBonusTracker>();
		Tick(destroyedCubes);
		// Against bots, the bots' bonus engine sends the cubes destroyed on them.
		TargetRegistry targets = container.Build<TargetRegistry>();
		container.Build<TargetEventHub>().SubscribePrimary((shooterId, targetId, cubes, targetType) =>
		{
			// Counted here: every hit in a client match, hits on anything but a player, and hits
			// on the local player.
			if (FeatureFlags.isClient || targetType != TargetType.Player || targets.IsLocalPlayer(targetType, targetId))
				destroyedCubes.CountDestroyedCubes(shooterId, cubes);
		});
		container.Build<CubeCountTracker>();
		// Made after the ticker it runs on, and before AddEngines and BuildCubes, which add
		// engines and build entities in it.
		enginesRoot = new EnginesRoot(ticker);
		AddEngines(aiPower);
		container.Build<PlayerTargetWatcher>();
		container.Build<WeaponTargetingCoordinator>();
		container.Build<KillBonusService>();
		container.Build<AssistBonusTracker>();
		container.Build<ScoreBoard>().SetKillLimit(match.killLimit);
		BindNetworkCommands();
		BuildHud();
		StartTelemetry(match);
		// Cubes and towers are built only after the framework has been notified.
		notifier.NotifyFrameworkInitialized();

		foreach (Robot robot in robots)
			BuildCubes(robot);
		foreach (BattleServer.Tower tower in match.towers)
			BuildTower(tower);
		container.Build<PlayerSpawner>().NotifyTeamChanged(container.Build<TargetRegistry>().GetLocalPlayerId());
		ServerConnectionInfo connection = new ServerConnectionInfo(match.host, match.port, new NetworkConfig());
		container.Build<INetworkService>().Connect(connection.Host, connection.Port, connection.Config);
		// There is no time limit: if the connection never comes up, the coroutine waits here and
		// IsStarted stays false.
		while (!client.isConnected)
			yield return null;
		foreach (Robot robot in robots)
			if (robot.weaponSlots.Count > 0)
				robot.weaponSlots[0].SetActive(true);
		container.Build<BattlePlayers>().Start();
		container.Build<ShipStats>().Start();
		// Set last, so it is true only once every step above has run.
		IsStarted = true;
	}

	/// <summary>
	/// A match with team bases is reported on by the team-base reporter, any other by the weapon
	/// event reporter; the reporter listens from here on, and the bases then join with their health.
	/// </summary>
	void StartTelemetry(BattleServer.Match match)
	{
		// The binding has to exist before the Build below, and the match's team bases decide which
		// reporter it gets.
		if (match.teamBases.Length > 0)
			container.Bind<HardwareTelemetry>().AsSingle<TeamBaseEventReporter>();
		else
			container.Bind<HardwareTelemetry>().AsSingle<WeaponEventReporter>();
		HardwareTelemetry telemetry = container.Build<HardwareTelemetry>();
		telemetry.SetContext(container.Build<WeaponContext>());
		Tick(telemetry);
		foreach (BattleServer.TeamBase teamBase in match.teamBases)
		{
			GameObject baseObject = new GameObject("TeamBase" + teamBase.teamId);
			baseObject.transform.position = new Vector3(teamBase.x, 0f, teamBase.z);
			baseObject.AddComponent<Rigidbody>();
			teamBases.Add(baseObject);
			container.Build<TargetObjectRegistry>().Register(TargetType.TeamBase, teamBase.machineId, baseObject);
			container.Build<BattlePlayers>().AddTeamBase(teamBase.teamId, teamBase.machineId);
			// A base's health comes from the match data, while a robot's starting health is its
			// cube count.
			container.Build<DamageRegistry>().AddTarget(TargetType.TeamBase, teamBase.teamId, teamBase.health);
		}
	}

	/// <summary>
	/// The battle has started for the screens; the pause menu, with its widget, is one of them,
	/// and weapon switches are heard.
	/// </summary>
	void StartBattleScreens()
	{
		GuiScreenManager screens = (GuiScreenManager)container.Build<IGuiScreenManager>();
		screens.SetBattleStarted(true);
		pauseMenu = new GameObject("PauseMenu");
		pauseMenu.SetActive(false);
		PauseMenuComponent pause = container.Build<PauseMenuComponent>();
		pause.OnInteraction(pauseMenu.AddComponent<PauseMenuWidgetMothership>());
		screens.RegisterScreens(new IGuiStateProvider[] { pause });
		container.Build<WeaponSwitchAudioPlayer>();
	}

	/// <summary>
	/// The engines (the bots' bonus engines in a match against bots), with the minimap they mark
	/// pings on, within the ground's bounds, and the main camera the rails face.
	/// </summary>
	void AddEngines(AiPowerEngine aiPower)
	{
		List<IEngine> engines = new List<IEngine>
		{
			container.Inject(new WheelPhysicsEngine()), new ContinuousCollisionEngine(), container.Inject(new WeaponFireEngine(container.Build<FireDispatcher>())),
			new WeaponStatsEngine(), aiPower, container.Inject(new RailGraphicsEngine()), container.Build<WeaponUsageTracker>()
		};
		// Only against bots, since isClient is the negation of againstBots.
		if (!FeatureFlags.isClient)
			engines.AddRange(new IEngine[] { container.Inject(new DestroyedCubesBonusEngine()), container.Inject(new ProtectTeamMateBonusEngine()) });
		foreach (IEngine engine in engines)
		{
			enginesRoot.AddEngine(engine);
			// Only tickable engines are kept, so OnContextDestroyed can take them off the ticker.
			if (engine is ITickableBase tickable)
				tickables.Add(tickable);
		}
		mainCamera = new GameObject("Main Camera") { tag = "MainCamera" };
		mainCamera.AddComponent<Camera>();
		minimap = new GameObject("Minimap");
		container.Bind<MinimapContainer>().AsInstance(minimap.AddComponent<MinimapContainer>());
		enginesRoot.AddEngine(container.Inject(new PingIndicatorEngine()));
		enginesRoot.AddComponent(minimap.AddComponent<MinimapView>());
		Transform low = new GameObject("MapMin").transform, high = new GameObject("MapMax").transform;
		low.parent = high.parent = ground.transform;
		// With the ground as built, the corners come to (-500, -1, -500) and (500, 0, 500).
		low.position = ground.GetComponent<BoxCollider>().bounds.min;
		high.position = ground.GetComponent<BoxCollider>().bounds.max;
		container.Build<MapBoundsProvider>().SetBounds(low, high);
	}

	/// <summary>
	/// The commands the battle server's events run; a robot the server reports destroyed is
	/// destroyed on the message bus too.
	/// </summary>
	void BindNetworkCommands()
	{
		INetworkCommandSender network = container.Build<INetworkCommandSender>();
		CommandFactory commands = container.Build<CommandFactory>();
		network.SendCommand<ItemDropState>(NetworkEvent.FireWeapon, commands.Build<FireWeaponCommand>());
		network.SendCommand<OnHardPointImpactedCommand>(NetworkEvent.HardPointImpacted, commands.Build<SpawnProjectileCommand>());
		network.SendCommand<BytePairPayload>(NetworkEvent.DestroyTarget, commands.Build<DestroyTargetCommand>());
		// The robot is looked up by machine id; an id no robot has gives null, and BuildCube then
		// throws.
		network.SendCommand<SpawnPlacementMessage>(NetworkEvent.SpawnPlacement, commands.Build<SpawnPlacementCommand>().BuildCubesWith((machineId, type, cell) => BuildCube(robots.Find(robot => robot.data.machineId == machineId), type, cell)));
		network.SendCommand<ScoreChangedPayload>(NetworkEvent.ScoreChanged, commands.Build<ForwardPayloadCommand>());
		network.SendCommand<SurrenderVoteState>(NetworkEvent.SurrenderVoteState, commands.Build<SurrenderVoteStateCommand>());
		network.SendCommand<TowerRequest>(NetworkEvent.TowerCaptured, commands.Build<FusionTowerCommand>());
		network.SendCommand<ItemDependency>(NetworkEvent.TeamItem, commands.Build<DispatchItemCommand>());
		network.SendCommand<StatPayload>(NetworkEvent.DestroyCubesBonus, commands.Build<DestroyedCubesStatCommand>());
		network.SendCommand<AiProjectilePayload>(NetworkEvent.AiProjectile, commands.Build<DispatchBuildCommand>());
		MessageBus messages = container.Build<MessageBus>();
		new Svelto.Observer.IntraNamespace.Observer<TargetDestroyedData>(container.Build<DestructionBroadcaster>()).AddAction((ref TargetDestroyedData destroyed) => messages.RaiseSessionCreated(destroyed.TargetId, container.Build<ShipNames>().GetPlayerNameFromID(destroyed.TargetId)));
	}

	/// <summary>
	/// The HUD: the team deathmatch and team base stats, the surrender vote window (hidden until a
	/// vote opens) and the CPU gauge, each bound to its presenter.
	/// </summary>
	void BuildHud()
	{
		// This must come first, because HudPart parents every part under hud.
		hud = new GameObject("HUD");
		GameObject deathmatch = HudPart("TeamDeathmatchStats");
		TeamDeathmatchStatsView deathmatchView = deathmatch.AddComponent<TeamDeathmatchStatsView>();
		deathmatchView.killLimitLabel = HudPart("KillLimit").AddComponent<UILabel>();
		deathmatchView.ownKillsLabel = HudPart("OwnKills").AddComponent<UILabel>();
		deathmatchView.otherKillsLabel = HudPart("OtherKills").AddComponent<UILabel>();
		deathmatchView.nextTeamWins = HudPart("NextTeamWins");
		deathmatchView.nextTeamWins.SetActive(false);
		container.Build<TeamDeathmatchStatsPresenter>().BindView(deathmatchView);
		Simulation.TeamBaseStatsView baseView = HudPart("TeamBaseStats").AddComponent<Simulation.TeamBaseStatsView>();
		baseView.ownTeamLabel = HudPart("OwnTeamBase").AddComponent<UILabel>();
		baseView.otherTeamLabel = HudPart("OtherTeamBase").AddComponent<UILabel>();
		container.Inject(baseView);
		SurrenderVoteView voteView = HudPart("SurrenderVote").AddComponent<SurrenderVoteView>();
		voteView.timerLabel = HudPart("VoteTimerLabel").AddComponent<UILabel>();
		voteView.votesLabel = HudPart("Votes").AddComponent<UILabel>();
		voteView.timer = HudPart("VoteTimer");
		container.Inject(voteView).Hide();
		Mothership.GUI.HUDCPUPowerGauge gauge = HudPart("CpuGauge").AddComponent<Mothership.GUI.HUDCPUPowerGauge>();
		gauge.cpuLoadLabel = HudPart("CpuLoad").AddComponent<UILabel>();
		gauge.cpuPowerLabel = HudPart("CpuPower").AddComponent<UILabel>();
		gauge.cpuLoadSlider = HudPart("CpuLoadSlider").AddComponent<UISlider>();
		gauge.cpuPowerSlider = HudPart("CpuPowerSlider").AddComponent<UISlider>();
		gauge.cpuAddPowerSlider = HudPart("CpuAddPowerSlider").AddComponent<UISlider>();
		gauge.cpuLoadColor = HudPart("CpuLoadColour").AddComponent<AnimatedColor>();
		gauge.addCpuColor = HudPart("AddCpuColour").AddComponent<AnimatedColor>();
		gauge.addCpuArrow = HudPart("AddCpuArrow").AddComponent<UISprite>();
		container.Inject(gauge);
	}

	GameObject HudPart(string name)
	{
		GameObject part = new GameObject(name);
		part.transform.parent = hud.transform;
		return part;
	}

	/// <summary>
	/// A fusion tower stands on its cubes at its place, held by its team; it is kept under its
	/// index, which counts the towers from 0.
	/// </summary>
	void BuildTower(BattleServer.Tower data)
	{
		// Taken before the tower is added, so towers are indexed 0, 1, 2 in match order; the
		// registries below use this index, while the ally lookup uses the tower id.
		int index = towers.Count;
		GameObject tower = new GameObject("FusionTower" + data.towerId);
		tower.transform.position = new Vector3(data.x, 0.5f, data.z);
		// Mass is the tower's cube count.
		tower.AddComponent<Rigidbody>().mass = data.cubes.Length;
		tower.AddComponent<FusionTowerEffect>();
		tower.AddComponent<ChunkMeshUpdater>();
		CubeFusionTower cubes = tower.AddComponent<CubeFusionTower>();
		MachineCubeGrid grid = new MachineCubeGrid(tower.transform, new Byte3(byte.MaxValue, byte.MaxValue, byte.MaxValue));
		CubeTypeDatabase cubeTypes = container.Build<CubeTypeDatabase>();
		foreach (BattleServer.Cube cube in data.cubes)
		{
			CubeTypeID type = new CubeTypeID(cube.type);
			Byte3 cell = new Byte3(cube.x, cube.y, cube.z);
			GameObject cubeObject = container.Build<ISpawnFactory>().CreateCubeObject(type, Vector3.zero, Quaternion.identity, TargetType.FusionTower);
			cubeObject.transform.parent = tower.transform;
			cubeObject.transform.localPosition = new Vector3(cell.x, cell.y, cell.z);
			cubeObject.AddComponent<Renderer>();
			grid.AddCube(cell, new ChunkDamageInfo(cubeTypes.GetCubeTypeData(type), cell), cubeObject);
		}
		container.Build<BattlePlayers>().AddTower(data.towerId, index, data.teamId);
		container.Build<TargetObjectRegistry>().Register(TargetType.FusionTower, index, tower);
		container.Build<DisconnectInfo>().SetCubeEvents(TargetType.FusionTower, index, grid);
		bool isAlly = container.Build<TargetRegistry>().IsAlly(TargetType.FusionTower, data.towerId);
		// The collider switch gets true for a tower that is not an ally, and the colours get true
		// for an allied one.
		container.Build<TowerColliderSwitch>().SwitchColliders(!isAlly, tower);
		cubes.SwitchColours(isAlly);
		towers.Add(tower);
	}

	public void OnContextDestroyed()
	{
		notifier.NotifyFrameworkDeinitialized();
		Object.Destroy(pauseMenu);
		// tickables only gets entries once the ticker exists, so a context destroyed before that
		// never touches the ticker.
		foreach (ITickableBase tickable in tickables)
			ticker.Remove(tickable);
		foreach (Robot robot in robots)
			Object.Destroy(robot.machine);
		Object.Destroy(ground);
		foreach (GameObject teamBase in teamBases)
			Object.Destroy(teamBase);
		Object.Destroy(mainCamera);
		Object.Destroy(minimap);
		Object.Destroy(hud);
		foreach (GameObject tower in towers)
			Object.Destroy(tower);
		container.Build<INetworkService>().Disconnect();
		// server is null only when StartBattle never ran.
		if (server != null)
			server.Stop();
	}

	void Tick(ITickableBase tickable)
	{
		ticker.Add(tickable);
		tickables.Add(tickable);
	}

	/// <summary>
	/// The machine stands on its wheels at the robot's place, with its input and its centre
	/// object; its player joins the battle's players and its grid the machines' grids.
	/// </summary>
	Robot NewMachine(BattleServer.Robot data)
	{
		Robot robot = new Robot { data = data, machine = new GameObject("Machine" + data.machineId) };
		// Written back into the match data, so it refers to this machine's transform.
		data.body = robot.machine.transform;
		// y 0.5 is half a unit above the ground's top face at y 0.
		robot.machine.transform.position = new Vector3(data.x, 0.5f, data.z);
		// Mass is the cube count, so a 40-cube robot weighs 40, set before its cubes are built.
		robot.machine.AddComponent<Rigidbody>().mass = data.cubes.Length;
		GameObject centre = new GameObject("MachineCenter");
		centre.transform.parent = robot.machine.transform;
		centre.AddComponent<MachineCenter>();
		robot.machine.AddComponent<MachineComponentImplementor>().SetOwner(data.playerId);
		// The AI check comes first; a remote human gets the remote-client wrapper, and the local
		// robot gets none here.
		if (data.isAi)
			robot.machine.AddComponent<AIInputWrapper>();
		else if (!data.isLocal)
			robot.machine.AddComponent<MachineInputWrapperRemoteClient>();
		robot.grid = new MachineCubeGrid(robot.machine.transform, new Byte3(byte.MaxValue, byte.MaxValue, byte.MaxValue));
		container.Build<BattlePlayers>().AddPlayer(data.playerId, data.machineId, data.teamId, data.isLocal);
		container.Build<ShipNames>().SetName(data.playerId, data.name);
		// Starting health is the cube count; BuildCubes later sets the max health from the cube
		// types' health.
		container.Build<DamageRegistry>().AddTarget(TargetType.Player, data.playerId, data.cubes.Length);
		container.Build<DisconnectInfo>().SetCubeEvents(TargetType.Player, data.machineId, robot.grid);
		container.Build<TargetObjectRegistry>().Register(TargetType.Player, data.machineId, robot.machine);
		robots.Add(robot);
		return robot;
	}

	/// <summary>
	/// Each cube is spawned on its cell, its scripts injected and owned, put on the grid, its
	/// entity built from its descriptor holder and its instance id sent on; then the machine's
	/// centre of mass, cube graph and bounds follow from the cubes, and its player joins.
	/// </summary>
	void BuildCubes(Robot robot)
	{
		CubeTypeDatabase cubeTypes = container.Build<CubeTypeDatabase>();
		foreach (BattleServer.Cube cube in robot.data.cubes)
			BuildCube(robot, new CubeTypeID(cube.type), new Byte3(cube.x, cube.y, cube.z));
		// This needs every cube on the grid first, and so do ConnectCubes and the collider bounds
		// below.
		robot.machine.GetComponent<Rigidbody>().centerOfMass = robot.grid.GetCenterOfMass(robot.grid.GetMachineModel());
		ConnectCubes(robot);
		List<ColliderDescriptor> colliders = new List<ColliderDescriptor>();
		foreach (Collider collider in robot.machine.GetComponentsInChildren<Collider>())
		{
			ColliderBoundsSnapshot snapshot = new ColliderBoundsSnapshot(collider);
			colliders.Add(new ColliderDescriptor { Bounds = new Bounds(snapshot.GetVectorB(), snapshot.GetVectorA()) });
		}
		robot.bounds = new CompoundBoundsNode(colliders.ToArray());
		MachineComponentImplementor machine = robot.machine.GetComponent<MachineComponentImplementor>();
		// The combat entity, the AI agent entity and the local player entity all share the
		// machine's instance id.
		enginesRoot.BuildEntity(robot.machine.GetInstanceID(), new CombatEntityDescriptor(new object[] { machine }));
		if (robot.data.isAi)
			enginesRoot.BuildEntity(robot.machine.GetInstanceID(), new AIAgentEntityDescriptor(new AIBotIdData(robot.data.playerId, robot.data.teamId, robot.data.machineId), new AIPowerConsumptionComponent(), new AIBonusComponents(), new MyTaskImplementor(), machine));
		if (robot.data.isLocal)
		{
			Vector3 size = robot.bounds.Bounds().size;
			// The radius is half the larger of width and depth: bounds of 6 by 2 by 4 give 3.
			PlayerTargetInfo target = new PlayerTargetInfo(robot.machine.GetComponent<Rigidbody>(), robot.data.playerId, robot.data.teamId, robot.data.machineId, Mathf.Max(size.x, size.z) / 2f);
			enginesRoot.BuildEntity(robot.machine.GetInstanceID(), new LocalPlayerEntityDescriptor(target, machine));
		}
		int maxHealth = 0;
		foreach (BattleServer.Cube cube in robot.data.cubes)
			maxHealth += cubeTypes.GetCubeTypeData(new CubeTypeID(cube.type)).health;
		container.Build<DamageRegistry>().SetMaxHealth(robot.data.playerId, maxHealth);
		// inputs holds whatever MachineInputWrapperBase the machine has, or null if it has none.
		ChannelOwnerInfo ownerInfo = new ChannelOwnerInfo { Machine = robot.machine, machineId = robot.data.machineId, inputs = new MachineInputWrapperBase[] { robot.machine.GetComponent<MachineInputWrapperBase>() } };
		container.Build<MessageBus>().RaisePlayerChanged(new ChannelJoinRequest(robot.data.playerId, robot.machine.name, 1, false, ownerInfo, false));
		GameObject headLight = new GameObject("HeadLight");
		headLight.transform.parent = robot.machine.transform;
		Simulation.HeadLightSwitch lightSwitch = headLight.AddComponent<Simulation.HeadLightSwitch>();
		lightSwitch.lightObject = new GameObject("Light");
		lightSwitch.lightObject.transform.parent = headLight.transform;
		container.Inject(lightSwitch);
	}

	/// <summary>
	/// A cube is spawned on its cell, its scripts owned, put on the grid, its entity built from its
	/// descriptor holder and its instance id sent on; a weapon goes in its robot's slot for its item,
	/// one slot per item in the order found, the first switched on once the battle has started, and
	/// takes the place of the slot's destroyed weapons.
	/// </summary>
	void BuildCube(Robot robot, CubeTypeID type, Byte3 cell)
	{
		GameObject cubeObject = container.Build<ISpawnFactory>().CreateCubeObject(type, Vector3.zero, Quaternion.identity, TargetType.Player);
		cubeObject.transform.parent = robot.machine.transform;
		// One grid cell is one local unit: cell (2, 0, 3) sits at local (2, 0, 3) from the
		// machine.
		cubeObject.transform.localPosition = new Vector3(cell.x, cell.y, cell.z);
		cubeObject.transform.localRotation = Quaternion.identity;
		MovementPartOwnerComponentImplementor owner = cubeObject.GetComponent<MovementPartOwnerComponentImplementor>();
		if (owner != null)
			owner.SetOwner(robot.data.machineId, robot.data.isLocal, robot.data.isAi);
		WeaponComponentImplementor weapon = cubeObject.GetComponent<WeaponComponentImplementor>();
		if (weapon != null)
		{
			weapon.SetOwner(robot.data.playerId, robot.data.machineId);
			// A slot matches on item category and size together; a weapon with a new pair opens a
			// new slot.
			WeaponSlot slot = robot.weaponSlots.Find(candidate => candidate.Item.itemCategory == weapon.category && candidate.Item.itemSize == weapon.size);
			if (slot == null)
			{
				// The new slot's index is the count before it is added, so slots number 0, 1, 2 in
				// the order their first weapon is built.
				slot = new WeaponSlot(robot.weaponSlots.Count, weapon.itemDescriptor, default(CrosshairType));
				robot.weaponSlots.Add(slot);
			}
			// Walks from the end, so a removal never shifts a handler this loop has yet to visit.
			for (int index = slot.Handlers.Count - 1; index >= 0; index--)
				if ((Object)slot.Handlers[index].Switch == null)
					slot.Handlers.UnorderredRemoveAt(index);
			slot.AddHandler(new WeaponHandler { Switch = weapon });
		}
		ModuleComponentImplementor module = cubeObject.GetComponent<ModuleComponentImplementor>();
		if (module != null)
			module.SetOwner(robot.data.playerId);
		AudioGameObjectComponentImplementor audio = cubeObject.GetComponent<AudioGameObjectComponentImplementor>();
		if (audio != null)
			audio.Initialise(robot.machine);
		ChunkDamageInfo chunk = new ChunkDamageInfo(container.Build<CubeTypeDatabase>().GetCubeTypeData(type), cell);
		robot.grid.AddCube(cell, chunk, cubeObject);
		robot.views.Add(new ViewBinding(cubeObject.transform, chunk));
		IEntityDescriptorHolder holder = cubeObject.GetComponent<IEntityDescriptorHolder>();
		if (holder != null)
			enginesRoot.BuildEntity(cubeObject.GetInstanceID(), holder.BuildDescriptorType());
		// Sent once per cube, including cubes that a spawn placement from the server adds later.
		container.Build<CommandFactory>().Build<DispatchInstanceIdCommand>().Inject(new SpawnRequest(robot.data.machineId, cell)).Execute();
	}

	/// <summary>
	/// Walks the grid from the first cube across shared faces: each cube reached hangs under the
	/// cube it was reached from, one deeper.
	/// </summary>
	void ConnectCubes(Robot robot)
	{
		Queue<Byte3> open = new Queue<Byte3>();
		// The walk starts at the first listed cube, and an empty cube list makes this index throw.
		// Cubes not joined to it by faces get no node.
		Byte3 first = new Byte3(robot.data.cubes[0].x, robot.data.cubes[0].y, robot.data.cubes[0].z);
		robot.connections[first] = NewConnectionNode(robot, first);
		open.Enqueue(first);
		while (open.Count > 0)
		{
			Byte3 cell = open.Dequeue();
			ConnectionNode node = robot.connections[cell];
			// Only the six face neighbours count; cubes touching by an edge or a corner are not
			// connected.
			foreach (Int3 face in new[] { new Int3(1, 0, 0), new Int3(-1, 0, 0), new Int3(0, 1, 0), new Int3(0, -1, 0), new Int3(0, 0, 1), new Int3(0, 0, -1) })
			{
				Int3 next = new Int3(cell.x + face.x, cell.y + face.y, cell.z + face.z);
				if (!robot.grid.IsOccupied(next))
					continue;
				Byte3 nextCell = new Byte3((byte)next.x, (byte)next.y, (byte)next.z);
				// Each cell joins once, under the first cube that reaches it; breadth first, that
				// is the fewest steps from the first cube, and ties go by the face order above.
				if (robot.connections.ContainsKey(nextCell))
					continue;
				ConnectionNode child = NewConnectionNode(robot, nextCell);
				child.SetParent(node);
				node.AddChild(child);
				robot.connections[nextCell] = child;
				open.Enqueue(nextCell);
			}
		}
	}

	static ConnectionNode NewConnectionNode(Robot robot, Byte3 cell)
	{
		ConnectionNode node = new ConnectionNode();
		node.SetNodeData(robot.grid.GetCubeBlock(cell).GetCubeData());
		return node;
	}
}
