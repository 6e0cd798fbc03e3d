/*
 * Routes damage and destruction reports about game entities to subscriber callbacks, picking a
 * callback set by target type and by whether the target is the local player. Each callback field
 * starts as a do-nothing delegate, so it can be invoked without a null check; subscribers attach
 * through the paired Add and Remove methods. When a player target is reported destroyed, the kill
 * is scored and removal and relocation are announced once per target Transform. A set of handled
 * Transforms enforces this, and entries leave it when the message bus delivers a channel join
 * request for that machine. Message bus listeners are only registered after injection, so the
 * injected services must be set first.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using UnityEngine;

internal sealed class EntityChangeNotifier : IDependencyInjectable
{
	/// <summary>
	/// Transforms of destroyed targets already handled; keeps a second destroy report for the same
	/// Transform from scoring another kill or raising removal twice.
	/// </summary>
	private HashSet<Transform> processedTransforms;

	private System.Action<int, int> onRelocated;

	private System.Action<int> onRemoved;

	private System.Action<int, Svelto.DataStructures.FasterList<ChunkDamageInfo>, bool> onEntityAdded;

	private System.Action<int, Svelto.DataStructures.FasterList<ChunkDamageInfo>> onEntityGroupAdded;

	private System.Action<int, int, Svelto.DataStructures.FasterList<ChunkDamageInfo>, bool> onPlayerAdded;

	private System.Action<int, int, Svelto.DataStructures.FasterList<ChunkDamageInfo>> onPlayerGroupAdded;

	private System.Action<int, int> onChanged;

	private System.Action onRefresh;

	private System.Action<int, int, Svelto.DataStructures.FasterList<ChunkDamageInfo>, bool> onTeamBaseAdded;

	private System.Action<int, int, Svelto.DataStructures.FasterList<ChunkDamageInfo>> onTeamBaseGroupAdded;

	private System.Action<int, int, Svelto.DataStructures.FasterList<ChunkDamageInfo>, bool> onFusionTowerAdded;

	private System.Action<int, int, Svelto.DataStructures.FasterList<ChunkDamageInfo>> onFusionTowerGroupAdded;

	private ScoreService scoring;

	private EntityValidator players;

	private FeatureFlags teams;

	private CommandFactory commandFactory;

	private MessageBus messages;

	/// <summary>
	/// Static caches of the no-op delegates, built by the first constructor call and then shared by
	/// every later instance.
	/// </summary>
	private static System.Action<int, int> defaultRelocated;

	private static System.Action<int, Svelto.DataStructures.FasterList<ChunkDamageInfo>> defaultEntityGroupAdded;

	private static System.Action<int, int, Svelto.DataStructures.FasterList<ChunkDamageInfo>, bool> defaultPlayerAdded;

	private static System.Action defaultRefresh;

	private static System.Action<int, int, Svelto.DataStructures.FasterList<ChunkDamageInfo>, bool> defaultFusionTowerAdded;

	private static System.Action<int, int, Svelto.DataStructures.FasterList<ChunkDamageInfo>> defaultFusionTowerGroupAdded;

	public EntityChangeNotifier()
	{
		// Every callback field below is given a no-op start value, so removing the last subscriber
		// still leaves a callable delegate and no invocation here can hit null.
		processedTransforms = new HashSet<Transform>();
		if (defaultRelocated == null)
		{
			defaultRelocated = NoOpRelocated;
		}
		onRelocated = defaultRelocated;
		onRemoved = delegate
		{
		};
		onEntityAdded = delegate
		{
		};
		if (defaultEntityGroupAdded == null)
		{
			defaultEntityGroupAdded = NoOpEntityGroupAdded;
		}
		onEntityGroupAdded = defaultEntityGroupAdded;
		if (defaultPlayerAdded == null)
		{
			defaultPlayerAdded = NoOpPlayerAdded;
		}
		onPlayerAdded = defaultPlayerAdded;
		onPlayerGroupAdded = delegate
		{
		};
		onChanged = delegate
		{
		};
		if (defaultRefresh == null)
		{
			defaultRefresh = NoOpRefresh;
		}
		onRefresh = defaultRefresh;
		onTeamBaseAdded = delegate
		{
		};
		onTeamBaseGroupAdded = delegate
		{
		};
		if (defaultFusionTowerAdded == null)
		{
			defaultFusionTowerAdded = NoOpFusionTowerAdded;
		}
		onFusionTowerAdded = defaultFusionTowerAdded;
		if (defaultFusionTowerGroupAdded == null)
		{
			defaultFusionTowerGroupAdded = NoOpFusionTowerGroupAdded;
		}
		onFusionTowerGroupAdded = defaultFusionTowerGroupAdded;
	}

	/// <summary>
	/// Synchronized locks on this instance, so concurrent adds and removes do not lose each other's
	/// changes to the combined delegate. Adding the same callback twice makes it run twice, and one
	/// remove takes off one copy.
	/// </summary>
	[MethodImpl(MethodImplOptions.Synchronized)]
	public void AddRelocatedCallback(System.Action<int, int> callback)
	{
		onRelocated += callback;
	}

	[MethodImpl(MethodImplOptions.Synchronized)]
	public void RemoveRelocatedCallback(System.Action<int, int> callback)
	{
		onRelocated -= callback;
	}

	[MethodImpl(MethodImplOptions.Synchronized)]
	public void AddRemovedCallback(System.Action<int> callback)
	{
		onRemoved += callback;
	}

	[MethodImpl(MethodImplOptions.Synchronized)]
	public void RemoveRemovedCallback(System.Action<int> callback)
	{
		onRemoved -= callback;
	}

	[MethodImpl(MethodImplOptions.Synchronized)]
	public void AddEntityAddedCallback(System.Action<int, Svelto.DataStructures.FasterList<ChunkDamageInfo>, bool> callback)
	{
		onEntityAdded += callback;
	}

	[MethodImpl(MethodImplOptions.Synchronized)]
	public void RemoveEntityAddedCallback(System.Action<int, Svelto.DataStructures.FasterList<ChunkDamageInfo>, bool> callback)
	{
		onEntityAdded -= callback;
	}

	[MethodImpl(MethodImplOptions.Synchronized)]
	public void AddEntityGroupAddedCallback(System.Action<int, Svelto.DataStructures.FasterList<ChunkDamageInfo>> callback)
	{
		onEntityGroupAdded += callback;
	}

	[MethodImpl(MethodImplOptions.Synchronized)]
	public void RemoveEntityGroupAddedCallback(System.Action<int, Svelto.DataStructures.FasterList<ChunkDamageInfo>> callback)
	{
		onEntityGroupAdded -= callback;
	}

	[MethodImpl(MethodImplOptions.Synchronized)]
	public void AddPlayerAddedCallback(System.Action<int, int, Svelto.DataStructures.FasterList<ChunkDamageInfo>, bool> callback)
	{
		onPlayerAdded += callback;
	}

	[MethodImpl(MethodImplOptions.Synchronized)]
	public void RemovePlayerAddedCallback(System.Action<int, int, Svelto.DataStructures.FasterList<ChunkDamageInfo>, bool> callback)
	{
		onPlayerAdded -= callback;
	}

	[MethodImpl(MethodImplOptions.Synchronized)]
	public void AddPlayerGroupAddedCallback(System.Action<int, int, Svelto.DataStructures.FasterList<ChunkDamageInfo>> callback)
	{
		onPlayerGroupAdded += callback;
	}

	[MethodImpl(MethodImplOptions.Synchronized)]
	public void RemovePlayerGroupAddedCallback(System.Action<int, int, Svelto.DataStructures.FasterList<ChunkDamageInfo>> callback)
	{
		onPlayerGroupAdded -= callback;
	}

	[MethodImpl(MethodImplOptions.Synchronized)]
	public void AddChangedCallback(System.Action<int, int> callback)
	{
		onChanged += callback;
	}

	[MethodImpl(MethodImplOptions.Synchronized)]
	public void RemoveChangedCallback(System.Action<int, int> callback)
	{
		onChanged -= callback;
	}

	[MethodImpl(MethodImplOptions.Synchronized)]
	public void AddRefreshCallback(System.Action callback)
	{
		onRefresh += callback;
	}

	[MethodImpl(MethodImplOptions.Synchronized)]
	public void RemoveRefreshCallback(System.Action callback)
	{
		onRefresh -= callback;
	}

	[MethodImpl(MethodImplOptions.Synchronized)]
	public void AddTeamBaseAddedCallback(System.Action<int, int, Svelto.DataStructures.FasterList<ChunkDamageInfo>, bool> callback)
	{
		onTeamBaseAdded += callback;
	}

	[MethodImpl(MethodImplOptions.Synchronized)]
	public void RemoveTeamBaseAddedCallback(System.Action<int, int, Svelto.DataStructures.FasterList<ChunkDamageInfo>, bool> callback)
	{
		onTeamBaseAdded -= callback;
	}

	[MethodImpl(MethodImplOptions.Synchronized)]
	public void AddTeamBaseGroupAddedCallback(System.Action<int, int, Svelto.DataStructures.FasterList<ChunkDamageInfo>> callback)
	{
		onTeamBaseGroupAdded += callback;
	}

	[MethodImpl(MethodImplOptions.Synchronized)]
	public void RemoveTeamBaseGroupAddedCallback(System.Action<int, int, Svelto.DataStructures.FasterList<ChunkDamageInfo>> callback)
	{
		onTeamBaseGroupAdded -= callback;
	}

	[MethodImpl(MethodImplOptions.Synchronized)]
	public void AddFusionTowerAddedCallback(System.Action<int, int, Svelto.DataStructures.FasterList<ChunkDamageInfo>, bool> callback)
	{
		onFusionTowerAdded += callback;
	}

	[MethodImpl(MethodImplOptions.Synchronized)]
	public void RemoveFusionTowerAddedCallback(System.Action<int, int, Svelto.DataStructures.FasterList<ChunkDamageInfo>, bool> callback)
	{
		onFusionTowerAdded -= callback;
	}

	[MethodImpl(MethodImplOptions.Synchronized)]
	public void AddFusionTowerGroupAddedCallback(System.Action<int, int, Svelto.DataStructures.FasterList<ChunkDamageInfo>> callback)
	{
		onFusionTowerGroupAdded += callback;
	}

	[MethodImpl(MethodImplOptions.Synchronized)]
	public void RemoveFusionTowerGroupAddedCallback(System.Action<int, int, Svelto.DataStructures.FasterList<ChunkDamageInfo>> callback)
	{
		onFusionTowerGroupAdded -= callback;
	}

	/// <summary>
	/// Runs after the Inject properties are set, because it reads Messages; calling it earlier
	/// would dereference a null bus.
	/// </summary>
	void IDependencyInjectable.OnDependenciesInjected()
	{
		Messages.AddPlayerRemovedListener(HandleChannelRequest);
		Messages.AddScoreChangedListener(HandleScoreChanged);
	}

	/// <summary>
	/// Setters are public for the injector, while getters stay private so only this class reads the
	/// services.
	/// </summary>
	[Svelto.IoC.Inject]
	public ScoreService Scoring
	{
		set
		{
			scoring = value;
		}
		private get
		{
			return scoring;
		}
	}

	[Svelto.IoC.Inject]
	public EntityValidator Players
	{
		set
		{
			players = value;
		}
		private get
		{
			return players;
		}
	}

	[Svelto.IoC.Inject]
	public FeatureFlags Teams
	{
		set
		{
			teams = value;
		}
		private get
		{
			return teams;
		}
	}

	[Svelto.IoC.Inject]
	public CommandFactory CommandFactory
	{
		set
		{
			commandFactory = value;
		}
		private get
		{
			return commandFactory;
		}
	}

	[Svelto.IoC.Inject]
	public MessageBus Messages
	{
		set
		{
			messages = value;
		}
		private get
		{
			return messages;
		}
	}

	/// <summary>
	/// Fires the refresh callbacks before the removal callbacks, so refresh subscribers run before
	/// removal subscribers for the same id.
	/// </summary>
	public void RaiseRemoved(int id)
	{
		onRefresh();
		onRemoved(id);
	}

	/// <summary>
	/// Only Player targets reach onChanged and destroy handling; TeamBase and FusionTower targets
	/// only forward chunk lists, and any other target type is ignored. Within a branch, the chunk
	/// callback runs before the group callback, and empty lists are never forwarded.
	/// </summary>
	public void DispatchEntityChange(ref EntityChange change)
	{
		if (change.TargetType == Simulation.Hardware.Weapons.TargetType.Player)
		{
			// A local player target goes to the entity callbacks, which take no target id; other
			// players go to the player callbacks, which also take TargetId.
			if (change.TargetIsLocalPlayer)
			{
				// DamagedChunks is read without a null check, so it must always be non-null. GroupChunks may be
				// null.
				if (change.DamagedChunks.Count > 0)
				{
					onEntityAdded(change.ShooterId, change.DamagedChunks, change.Destroyed);
				}
				if (change.GroupChunks != null && change.GroupChunks.Count > 0)
				{
					onEntityGroupAdded(change.ShooterId, change.GroupChunks);
				}
			}
			else
			{
				if (change.DamagedChunks.Count > 0)
				{
					onPlayerAdded(change.ShooterId, change.TargetId, change.DamagedChunks, change.Destroyed);
				}
				if (change.GroupChunks != null && change.GroupChunks.Count > 0)
				{
					onPlayerGroupAdded(change.ShooterId, change.TargetId, change.GroupChunks);
				}
			}
			// Raised for every Player change, even one with empty chunk lists.
			onChanged(change.ShooterId, change.TargetId);
			if (change.Destroyed)
			{
				// Order matters: scoring and invalidation run first, then removal and relocation
				// notices, and the Transform is marked last. A repeat destroy for a marked
				// Transform only logs an exception and changes no state.
				if (!processedTransforms.Contains(change.TargetTransform))
				{
					HandleDestroyed(change.TargetId, change.ShooterId, change.TargetType);
					NotifyDestroyed(change.TargetId, change.ShooterId, change.TargetIsLocalPlayer, change.TargetType);
					processedTransforms.Add(change.TargetTransform);
				}
				else
				{
					Utility.Console.LogException(new System.Exception(StringTable2.aaia(462403520)));
				}
			}
		}
		else if (change.TargetType == Simulation.Hardware.Weapons.TargetType.TeamBase)
		{
			if (change.DamagedChunks.Count > 0)
			{
				onTeamBaseAdded(change.ShooterId, change.TargetId, change.DamagedChunks, change.Destroyed);
			}
			if (change.GroupChunks != null && change.GroupChunks.Count > 0)
			{
				onTeamBaseGroupAdded(change.ShooterId, change.TargetId, change.GroupChunks);
			}
		}
		else if (change.TargetType == Simulation.Hardware.Weapons.TargetType.FusionTower)
		{
			if (change.DamagedChunks.Count > 0)
			{
				onFusionTowerAdded(change.ShooterId, change.TargetId, change.DamagedChunks, change.Destroyed);
			}
			if (change.GroupChunks != null && change.GroupChunks.Count > 0)
			{
				onFusionTowerGroupAdded(change.ShooterId, change.TargetId, change.GroupChunks);
			}
		}
	}

	/// <summary>
	/// Acts only when the validator reports the player alive; it then invalidates the player and
	/// raises removal callbacks, without refresh or relocation.
	/// </summary>
	public void HandlePlayerRemoved(int playerId, string playerName, DisconnectInfo info)
	{
		if (Players.IsAlive(Simulation.Hardware.Weapons.TargetType.Player, playerId))
		{
			Players.Invalidate(Simulation.Hardware.Weapons.TargetType.Player, playerId);
			onRemoved(playerId);
		}
	}

	/// <summary>
	/// Same alive guard as HandlePlayerRemoved, but a RelocateCommand for the player is built and
	/// executed before removal subscribers are told.
	/// </summary>
	private void HandleScoreChanged(int playerId, int score)
	{
		if (Players.IsAlive(Simulation.Hardware.Weapons.TargetType.Player, playerId))
		{
			Players.Invalidate(Simulation.Hardware.Weapons.TargetType.Player, playerId);
			CommandFactory.Build<RelocateCommand>().Inject(playerId)
				.Execute();
			onRemoved(playerId);
		}
	}

	/// <summary>
	/// Clears the guard for the requesting machine's Transform so a later destruction of it is
	/// handled again; an absent Transform is a no-op for HashSet.Remove.
	/// </summary>
	private void HandleChannelRequest(ChannelJoinRequest request)
	{
		processedTransforms.Remove(request.ownerInfo.Machine.transform);
	}

	/// <summary>
	/// Removal callbacks run before relocation callbacks; relocation receives the target first and
	/// the shooter second.
	/// </summary>
	private void NotifyDestroyed(int targetId, int shooterId, bool targetIsLocalPlayer, Simulation.Hardware.Weapons.TargetType targetType)
	{
		onRemoved(targetId);
		onRelocated(targetId, shooterId);
	}

	/// <summary>
	/// Invalidates the target for any type, but awards a kill to the shooter only when the target
	/// is a Player.
	/// </summary>
	private void HandleDestroyed(int targetId, int shooterId, Simulation.Hardware.Weapons.TargetType targetType)
	{
		Players.Invalidate(targetType, targetId);
		if (targetType == Simulation.Hardware.Weapons.TargetType.Player)
		{
			Scoring.AddKill(shooterId);
		}
	}

	/// <summary>
	/// Static no-op handlers that serve as the cached start values for their matching callback
	/// fields.
	/// </summary>
	private static void NoOpRelocated(int targetId, int shooterId)
	{
	}

	private static void NoOpEntityGroupAdded(int id, Svelto.DataStructures.FasterList<ChunkDamageInfo> chunks)
	{
	}

	private static void NoOpPlayerAdded(int id, int ownerId, Svelto.DataStructures.FasterList<ChunkDamageInfo> chunks, bool destroyed)
	{
	}

	private static void NoOpRefresh()
	{
	}

	private static void NoOpFusionTowerAdded(int id, int ownerId, Svelto.DataStructures.FasterList<ChunkDamageInfo> chunks, bool destroyed)
	{
	}

	private static void NoOpFusionTowerGroupAdded(int id, int ownerId, Svelto.DataStructures.FasterList<ChunkDamageInfo> chunks)
	{
	}
}
