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
	/// Empty delegates let the events fire without null checks, even with no listeners.
	/// </summary>
	Action<sb> onPlayerSpawned = delegate { };
	Action<PlayerWeaponRaycast> onWeaponRaycastCreated = delegate { };
	Action<GameObject, dlm, bool> onSpawnComplete = delegate { };
	Action<int> onTeamChanged = delegate { };

	/// <summary>
	/// The Synchronized attribute locks on this instance so listener add and remove do not race on
	/// the delegates.
	/// </summary>
	[MethodImpl(MethodImplOptions.Synchronized)]
	public void AddSpawnedListener(Action<sb> listener)
	{
		onPlayerSpawned += listener;
	}

	[MethodImpl(MethodImplOptions.Synchronized)]
	public void RemoveSpawnedListener(Action<sb> listener)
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
	public void AddSpawnCompleteListener(Action<GameObject, dlm, bool> listener)
	{
		onSpawnComplete += listener;
	}

	[MethodImpl(MethodImplOptions.Synchronized)]
	public void RemoveSpawnCompleteListener(Action<GameObject, dlm, bool> listener)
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
	public baf Config { private get; set; }

	[Inject]
	public IMonoBehaviourFactory MonoBehaviourFactory { private get; set; }

	[Inject]
	public ITicker Ticker { private get; set; }

	[Inject]
	public bon Settings { private get; set; }

	[Inject]
	public IGameObjectFactory GameObjectFactory { private get; set; }

	[Inject]
	public ServiceLifetimeManager ObjectPool { private get; set; }

	[Inject]
	public ca ComponentResolver { private get; set; }

	[Inject]
	public rc PlayerSetup { get; private set; }

	[Inject]
	public PhysicsSettingsProvider SharedState { get; private set; }

	[Inject]
	public ec EventBus { private get; set; }

	/// <summary>
	/// The root object is resolved before any component is added to the player object.
	/// </summary>
	public void SpawnPlayer(sb playerData, dlm spawnData, bool spawnFlag)
	{
		Rigidbody playerBody = playerData.kfr;
		GameObject playerObject = playerBody.gameObject;

		GameObject rootObject = StringEncoder.GetRoot(playerObject.transform);

		// LocalPlayerRigidbody is given the rigidbody before any system is initialized against
		// playerBody.
		MonoBehaviourFactory.Build<Simulation.LocalPlayerRigidbody>(() =>
		{
			Simulation.LocalPlayerRigidbody localRigidbody = playerObject.AddComponent<Simulation.LocalPlayerRigidbody>();
			localRigidbody.rb = playerBody;
			return localRigidbody;
		});
		playerObject.AddComponent<CollisionAudio>();
		// Each system below must receive the same machineInput instance that is built here.
		MachineInputWrapper machineInput = MonoBehaviourFactory.Build<MachineInputWrapper>(() => playerObject.AddComponent<MachineInputWrapper>());

		// The as casts yield null if the resolver returns some other type, and the next call then
		// throws.
		bad inputSystem = ComponentResolver.ewa(typeof(bad)) as bad;
		inputSystem.ulr(playerBody, machineInput, Ticker, EventBus);
		bds physicsSystem = ComponentResolver.ewa(typeof(bds)) as bds;
		physicsSystem.vnd(playerObject, Ticker, SharedState, EventBus);
		cre objectSystem = ComponentResolver.ewa(typeof(cre)) as cre;
		objectSystem.agbg(playerObject, Ticker, EventBus);
		cbb controlSystem = ComponentResolver.ewa(typeof(cbb)) as cbb;
		controlSystem.abwh(playerBody, machineInput, Ticker, EventBus);

		// These two systems are created fresh for each spawn, unlike the resolved ones above.
		sh poolSystem = new sh();
		poolSystem.kgg(playerBody, Ticker, GameObjectFactory, ObjectPool);
		bkx effectsSystem = new bkx();
		effectsSystem.xvk(playerBody, Ticker, Settings.ysa(), GameObjectFactory, ObjectPool);

		PlayerWeaponRaycast weaponRaycast = MonoBehaviourFactory.Build<PlayerWeaponRaycast>(() => playerObject.AddComponent<PlayerWeaponRaycast>());

		// The name and tag are set before SetupLocalPlayer runs.
		playerObject.name = StringTable2.aaia(462363200);
		playerObject.tag = StringTable2.aaia(462402507);
		SetupLocalPlayer(playerObject);
		MonoBehaviourFactory.Build<CurableLocalPlayer>(() => playerObject.AddComponent<CurableLocalPlayer>());

		// Listeners are notified only after every component and system is in place, in this order:
		// spawned, raycast, complete.
		StartupState.irm();

		onPlayerSpawned(playerData);
		onWeaponRaycastCreated(weaponRaycast);
		onSpawnComplete(rootObject, spawnData, spawnFlag);
	}

	public void NotifyTeamChanged(int teamId)
	{
		onTeamChanged(teamId);
	}

	/// <summary>
	/// LocallyControlTeleportAway is added only after PlayerSetup has processed the object.
	/// </summary>
	void SetupLocalPlayer(GameObject playerObject)
	{
		PlayerSetup.jva(playerObject);
		playerObject.AddComponent<LocallyControlTeleportAway>();
	}
}
