/*
 * Turns a spawned machine into the local player. SpawnPlayer attaches local-player components to
 * the rigidbody's GameObject. It creates and initializes the input, physics, object, control, pool
 * and effects systems on the shared ticker, then renames and tags the object and sets its layer.
 * Only after that setup does it raise the spawned, weapon-raycast and spawn-complete callbacks, in
 * that order. Listener registration is synchronized per instance, and every collaborator comes
 * through property injection, so all of them must be set before SpawnPlayer runs.
 */
using System;
using System.Runtime.CompilerServices;
using Simulation.Hardware.Weapons;
using Svelto.Factories;
using Svelto.IoC;
using Svelto.Ticker;
using UnityEngine;

internal sealed class PlayerSpawner
{
	/// <summary>
	/// Each event starts out holding an empty delegate, so it can be invoked without a null check
	/// even when no listener is registered. Removing every listener still leaves that delegate in
	/// place.
	/// </summary>
	Action<SpawnedPlayer> onPlayerSpawned = delegate { };
	Action<PlayerWeaponRaycast> onWeaponRaycastCreated = delegate { };
	Action<GameObject, SpawnLocation, bool> onSpawnComplete = delegate { };
	Action<int> onTeamChanged = delegate { };

	/// <summary>
	/// Synchronized locks this instance for the whole call, so adds and removes on any of the four
	/// events are serialized with each other.
	/// </summary>
	[MethodImpl(MethodImplOptions.Synchronized)]
	public void AddSpawnedListener(Action<SpawnedPlayer> listener)
	{
		onPlayerSpawned += listener;
	}

	[MethodImpl(MethodImplOptions.Synchronized)]
	public void RemoveSpawnedListener(Action<SpawnedPlayer> listener)
	{
		onPlayerSpawned -= listener;
	}

	[MethodImpl(MethodImplOptions.Synchronized)]
	public void AddRaycastListener(Action<PlayerWeaponRaycast> listener)
	{
		onWeaponRaycastCreated += listener;
	}

	[MethodImpl(MethodImplOptions.Synchronized)]
	public void RemoveRaycastListener(Action<PlayerWeaponRaycast> listener)
	{
		onWeaponRaycastCreated -= listener;
	}

	[MethodImpl(MethodImplOptions.Synchronized)]
	public void AddSpawnCompleteListener(Action<GameObject, SpawnLocation, bool> listener)
	{
		onSpawnComplete += listener;
	}

	[MethodImpl(MethodImplOptions.Synchronized)]
	public void RemoveSpawnCompleteListener(Action<GameObject, SpawnLocation, bool> listener)
	{
		onSpawnComplete -= listener;
	}

	[MethodImpl(MethodImplOptions.Synchronized)]
	public void AddTeamListener(Action<int> listener)
	{
		onTeamChanged += listener;
	}

	[MethodImpl(MethodImplOptions.Synchronized)]
	public void RemoveTeamListener(Action<int> listener)
	{
		onTeamChanged -= listener;
	}

	[Inject]
	public PlayerSpawnConfig Config { private get; set; }

	[Inject]
	public IMonoBehaviourFactory MonoBehaviourFactory { private get; set; }

	[Inject]
	public ITicker Ticker { private get; set; }

	[Inject]
	public BattleSettings Settings { private get; set; }

	[Inject]
	public IGameObjectFactory GameObjectFactory { private get; set; }

	[Inject]
	public ServiceLifetimeManager ServiceLifetime { private get; set; }

	[Inject]
	public InjectingFactory ComponentResolver { private get; set; }

	[Inject]
	public LocalPlayerSetup PlayerSetup { get; private set; }

	[Inject]
	public PhysicsSettingsProvider PhysicsSettings { get; private set; }

	[Inject]
	public MachineStunObserver StunObserver { private get; set; }

	public void SpawnPlayer(SpawnedPlayer playerData, SpawnLocation spawnData, bool spawnFlag)
	{
		Rigidbody playerBody = playerData.Rigidbody;
		GameObject playerObject = playerBody.gameObject;

		// Spawn-complete listeners receive this root object, not playerObject.
		GameObject rootObject = StringEncoder.GetRoot(playerObject.transform);

		MonoBehaviourFactory.Build<Simulation.LocalPlayerRigidbody>(() =>
		{
			Simulation.LocalPlayerRigidbody localRigidbody = playerObject.AddComponent<Simulation.LocalPlayerRigidbody>();
			localRigidbody.rb = playerBody;
			return localRigidbody;
		});
		playerObject.AddComponent<CollisionAudio>();
		MachineInputWrapper machineInput = MonoBehaviourFactory.Build<MachineInputWrapper>(() => playerObject.AddComponent<MachineInputWrapper>());

		// These four systems are created by ComponentResolver, so their injected members are
		// filled before Initialize. The input and control systems share machineInput, and all four
		// share one Ticker and StunObserver.
		MachineInputSystem inputSystem = ComponentResolver.Create(typeof(MachineInputSystem)) as MachineInputSystem;
		inputSystem.Initialize(playerBody, machineInput, Ticker, StunObserver);
		MachinePhysicsSystem physicsSystem = ComponentResolver.Create(typeof(MachinePhysicsSystem)) as MachinePhysicsSystem;
		physicsSystem.Initialize(playerObject, Ticker, PhysicsSettings, StunObserver);
		MachineObjectSystem objectSystem = ComponentResolver.Create(typeof(MachineObjectSystem)) as MachineObjectSystem;
		objectSystem.Initialize(playerObject, Ticker, StunObserver);
		MachineControlSystem controlSystem = ComponentResolver.Create(typeof(MachineControlSystem)) as MachineControlSystem;
		controlSystem.Initialize(playerBody, machineInput, Ticker, StunObserver);

		// The pool and effects systems are built with new, so they get everything they need
		// through Initialize.
		MachinePoolSystem poolSystem = new MachinePoolSystem();
		poolSystem.Initialize(playerBody, Ticker, GameObjectFactory, ServiceLifetime);
		MachineEffectsSystem effectsSystem = new MachineEffectsSystem();
		effectsSystem.Initialize(playerBody, Ticker, Settings.GetEffectsDetail(), GameObjectFactory, ServiceLifetime);

		// The raycast component is kept here so it can be handed to raycast listeners after setup.
		PlayerWeaponRaycast weaponRaycast = MonoBehaviourFactory.Build<PlayerWeaponRaycast>(() => playerObject.AddComponent<PlayerWeaponRaycast>());

		playerObject.name = StringTable2.aaia(462363200);
		playerObject.tag = StringTable2.aaia(462402507);
		// SetupLocalPlayer runs after the name and tag are set. It applies the local-player layer
		// and adds the teleport-away component.
		SetupLocalPlayer(playerObject);
		MonoBehaviourFactory.Build<CurableLocalPlayer>(() => playerObject.AddComponent<CurableLocalPlayer>());

		// The player is marked as spawned before any listener is called, so listeners already see
		// that state.
		StartupState.MarkPlayerSpawned();

		// Listeners are invoked outside the instance lock, in a fixed order: spawned, raycast,
		// then spawn-complete.
		onPlayerSpawned(playerData);
		onWeaponRaycastCreated(weaponRaycast);
		onSpawnComplete(rootObject, spawnData, spawnFlag);
	}

	public void NotifyTeamChanged(int teamId)
	{
		onTeamChanged(teamId);
	}

	void SetupLocalPlayer(GameObject playerObject)
	{
		PlayerSetup.SetLocalPlayerLayer(playerObject);
		playerObject.AddComponent<LocallyControlTeleportAway>();
	}
}
