/*
 * Turns combat callbacks into named game events and sends them through a native game-events
 * wrapper on the network session's handle. After the container injects the collaborators,
 * SetContext subscribes the handlers to damage, cube destruction, entity change, refresh, removal,
 * player state, unit action and shield sources. Each handler fills a string array, joins it into
 * the shared static EventPayload builder and triggers an event only while IsActive is true.
 * Per-pair damage and cube weight build up in PendingDamage and DamageDealt, and Tick flushes them
 * once at least a second has passed; UpdateTargets keeps proximity sets and advances half-second
 * delay timers. Closing the session clears IsActive, which stops every send, and OnEntityDestroyed
 * drops a removed id from most of the per-id collections.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Text;
using Simulation.Hardware.Weapons;
using Svelto.Context;
using Svelto.DataStructures;
using Svelto.IoC;
using Svelto.Ticker;
using UnityEngine;

internal class HardwareTelemetry : IDependencyInjectable, IWaitForFrameworkDestruction, ITickable, ITickableBase
{
	/// <summary>
	/// Stores the feature switch in IsEnabled. OnSessionClosed is subscribed to the session's
	/// closed event only when the switch is on.
	/// </summary>
	void IDependencyInjectable.OnDependenciesInjected()
	{
		this.IsEnabled = FeatureSwitches.IsEnabled(StringTable2.aaia(462386019));
		if (!this.IsEnabled)
		{
			return;
		}
		this.EventSource.AddClosedListener(new Action(this.OnSessionClosed));
	}

	/// <summary>
	/// Framework teardown removes the subscriptions that RegisterCallbacks made, each passed as a
	/// new delegate to the same instance method.
	/// </summary>
	void IWaitForFrameworkDestruction.OnFrameworkDestroyed()
	{
		this.UnregisterCallbacks();
	}

	/// <summary>
	/// The [Inject] properties are set by the container. The handlers use them with no null checks,
	/// so all of them must be set before SetContext subscribes anything.
	/// </summary>
	[Inject]
	internal TargetRegistry Targets
	{
		get
		{
			return this.targets;
		}
		set
		{
			this.targets = value;
		}
	}

	[Inject]
	internal CubeActionService Shots
	{
		get
		{
			return this.shots;
		}
		set
		{
			this.shots = value;
		}
	}

	[Inject]
	internal DamageRegistry Damage
	{
		get
		{
			return this.damage;
		}
		set
		{
			this.damage = value;
		}
	}

	[Inject]
	internal ShieldEvents Shields
	{
		get
		{
			return this.shields;
		}
		set
		{
			this.shields = value;
		}
	}

	[Inject]
	internal ShipNames Names
	{
		get
		{
			return this.names;
		}
		set
		{
			this.names = value;
		}
	}

	[Inject]
	internal EntityChangeNotifier Hits
	{
		get
		{
			return this.hits;
		}
		set
		{
			this.hits = value;
		}
	}

	[Inject]
	internal BodyRegistry Bodies
	{
		get
		{
			return this.bodies;
		}
		set
		{
			this.bodies = value;
		}
	}

	[Inject]
	internal ShipStats Stats
	{
		get
		{
			return this.stats;
		}
		set
		{
			this.stats = value;
		}
	}

	/// <summary>
	/// Provides the session handle that every event is triggered on, and the closed event that
	/// turns sending off.
	/// </summary>
	[Inject]
	internal INetworkSession EventSource
	{
		get
		{
			return this.eventSource;
		}
		set
		{
			this.eventSource = value;
		}
	}

	/// <summary>
	/// Maps a player id to the machine id that BodyRegistry uses to look up a rigidbody in
	/// UpdateTargets.
	/// </summary>
	[Inject]
	internal IAssetLoader Ids
	{
		get
		{
			return this.ids;
		}
		set
		{
			this.ids = value;
		}
	}

	[Inject]
	internal SignalBus Signals
	{
		get
		{
			return this.signals;
		}
		set
		{
			this.signals = value;
		}
	}

	[Inject]
	internal PlayerStateEvents PlayerState
	{
		get
		{
			return this.playerState;
		}
		set
		{
			this.playerState = value;
		}
	}

	/// <summary>
	/// The getter is private because cube weights are only read inside this class, where they are
	/// summed per destroyed chunk.
	/// </summary>
	[Inject]
	internal CubeTypeDatabase Weights
	{
		private get
		{
			return this.weights;
		}
		set
		{
			this.weights = value;
		}
	}

	[Inject]
	internal MessageBus Removals
	{
		get
		{
			return this.removals;
		}
		set
		{
			this.removals = value;
		}
	}

	[Inject]
	internal EntityValidator Validity
	{
		get
		{
			return this.validity;
		}
		set
		{
			this.validity = value;
		}
	}

	/// <summary>
	/// The source of the cube-destruction callback OnCubesDestroyed. Its getter is private to this
	/// class.
	/// </summary>
	[Inject]
	internal TargetEventHub Notifier
	{
		private get
		{
			return this.notifier;
		}
		set
		{
			this.notifier = value;
		}
	}

	/// <summary>
	/// Stores the context and then subscribes every handler. This is the only call site of
	/// RegisterCallbacks in this class, so nothing is reported until a context has been set.
	/// </summary>
	public void SetContext(WeaponContext context)
	{
		this.Context = context;
		this.RegisterCallbacks();
	}

	/// <summary>
	/// Virtual so that a subclass can change the subscriptions. UnregisterCallbacks removes the
	/// named-method handlers that are added here.
	/// </summary>
	protected virtual void RegisterCallbacks()
	{
		this.Damage.RegisterDamageDealtListener(new Action<int, int, int, TargetType>(this.OnDamageDealt));
		this.Notifier.SubscribeSecondary(new Action<int, int, FasterList<ChunkDamageInfo>, TargetType>(this.OnCubesDestroyed));
		// The same accumulation as OnEntityChanged, but keyed by the given attacker and done only
		// when attackerId is the player.
		this.Hits.AddPlayerAddedCallback(delegate(int attackerId, int targetId, FasterList<ChunkDamageInfo> chunks, bool destroyed)
		{
			if (this.Targets.IsLocalPlayer(TargetType.Player, attackerId))
			{
				if (!this.DamageDealt.ContainsKey(attackerId))
				{
					this.DamageDealt.Add(attackerId, new Dictionary<int, float>());
				}
				if (!this.DamageDealt[attackerId].ContainsKey(targetId))
				{
					this.DamageDealt[attackerId].Add(targetId, 0f);
				}
				foreach (ChunkDamageInfo chunk in chunks)
				{
					// Each chunk adds the weight of its cube type. For example, chunks weighing 3
					// and 5 raise the pair's total by 8. An empty list leaves the 0 entry created
					// above.
					this.DamageDealt[attackerId][targetId] = this.DamageDealt[attackerId][targetId] + this.Weights.GetCubeWeight(chunk.GetTypeInfo().cubeType);
				}
			}
		});
		this.Hits.AddEntityAddedCallback(new Action<int, FasterList<ChunkDamageInfo>, bool>(this.OnEntityChanged));
		this.Hits.AddRefreshCallback(new Action(this.OnRefreshed));
		this.Removals.AddSessionCreatedListener(new Action<DestroyedEntity>(this.OnEntityDestroyed));
		this.PlayerState.AddStateChangedListener(new Action<bool>(this.OnPlayerStateChanged));
		this.Shots.AddActionListener(new Action<int, int>(this.OnUnitAction));
		this.Shields.AddFirstEventListener(new Action<int>(this.OnShieldEventFirst));
		this.Shields.AddSecondEventListener(new Action<int>(this.OnShieldEventSecond));
	}

	/// <summary>
	/// Reports the first cube destruction involving the player on a target, then holds back further
	/// reports for that target. Each later destruction resets the target's delay timer to 0, and
	/// UpdateTargets sends the follow-up event once the timer reaches 0.5 seconds.
	/// </summary>
	private void OnCubesDestroyed(int attackerId, int targetId, FasterList<ChunkDamageInfo> chunks, TargetType targetType)
	{
		bool attackerIsPlayer = this.Targets.IsLocalPlayer(TargetType.Player, attackerId);
		bool targetIsPlayer = this.Targets.IsLocalPlayer(TargetType.Player, targetId);
		uint destroyedWeight = 0U;
		for (int i = 0; i < chunks.Count; i++)
		{
			// destroyedWeight is the summed weight of every destroyed cube type in this batch. An
			// empty list gives 0.
			destroyedWeight += this.Weights.GetCubeWeight(chunks[i].GetTypeInfo().cubeType);
		}
		// This clean-up runs before the player filter, so it applies to every attacker/target
		// pair. A marked target that is back above a quarter of its health, for example at 0.3, is
		// unmarked so that a later drop below 0.25 is reported again.
		if (this.ThreatenedTargets.Contains(targetId) && this.Damage.GetHealthFraction(TargetType.Player, targetId) > 0.25f)
		{
			this.ThreatenedTargets.Remove(targetId);
		}
		// Destruction between two non-player entities is never reported and does not touch the
		// timers.
		if (!attackerIsPlayer && !targetIsPlayer)
		{
			return;
		}
		// Fusion-shield hits are left out of both the event and the delay timer.
		if (targetType == TargetType.FusionShield)
		{
			return;
		}
		// No running timer for this target means this is the first destruction since the last
		// expiry, so an event is sent and a timer is started. Otherwise only the timer is reset,
		// so a burst of hits produces one event.
		if (!this.DelayTimers.ContainsKey(targetId))
		{
			// When both attacker and target pass the player check, this branch wins and the event
			// names the target.
			if (attackerIsPlayer)
			{
				string eventName = StringTable2.aaia(462367365);
				string[] values = new string[]
				{
					StringTable2.aaia(462367377),
					StringTable2.aaia(462367400),
					destroyedWeight.ToString(),
					StringTable2.aaia(462367408),
					StringTable2.aaia(462367431),
					StringTable2.aaia(462367443),
					this.Names.GetPlayerNameFromID(targetId),
					StringTable2.aaia(462367443),
					StringTable2.aaia(462367408),
					StringTable2.aaia(462367467),
					this.Stats.GetElapsedTime().ToString(),
					StringTable2.aaia(462367481)
				};
				// While the session is closed, the values are built but nothing is sent. The delay
				// timer below is still started.
				if (this.IsActive)
				{
					// Setting Length to 0 empties the shared static builder, so the payload holds
					// only the parts of this event. Every handler follows this same
					// clear-append-trigger pattern.
					HardwareTelemetry.EventPayload.Length = 0;
					for (int i = 0; i < values.Length; i++)
					{
						HardwareTelemetry.EventPayload.Append(values[i]);
					}
					OWGameEvents.OwGameEventsDllWrapper.OwGameEvent gameEvent = default(OWGameEvents.OwGameEventsDllWrapper.OwGameEvent);
					gameEvent.SetName(StringEncoder.Encode(eventName));
					gameEvent.SetData(StringEncoder.Encode(HardwareTelemetry.EventPayload.ToString()));
					// The event is raised on the handle the session returns at the moment of
					// sending, with the name and the joined payload both encoded by StringEncoder.
					OWGameEvents.OwGameEventsDllWrapper.owgame_events_trigger_event(this.EventSource.GetSessionHandle(), ref gameEvent);
				}
			}
			else
			{
				// The player was the target here, so the event names the attacker instead of the
				// target.
				string eventName = StringTable2.aaia(462367472);
				string[] values = new string[12];
				values[0] = StringTable2.aaia(462367377);
				values[1] = StringTable2.aaia(462367400);
				values[2] = destroyedWeight.ToString();
				values[3] = StringTable2.aaia(462367408);
				values[4] = StringTable2.aaia(462367253);
				values[5] = StringTable2.aaia(462367443);
				values[6] = this.Names.GetPlayerNameFromID(attackerId);
				values[7] = StringTable2.aaia(462367443);
				values[8] = StringTable2.aaia(462367408);
				values[9] = StringTable2.aaia(462367467);
				values[10] = this.Stats.GetElapsedTime().ToString();
				values[11] = StringTable2.aaia(462367481);
				if (this.IsActive)
				{
					HardwareTelemetry.EventPayload.Length = 0;
					for (int j = 0; j < values.Length; j++)
					{
						HardwareTelemetry.EventPayload.Append(values[j]);
					}
					OWGameEvents.OwGameEventsDllWrapper.OwGameEvent gameEvent = default(OWGameEvents.OwGameEventsDllWrapper.OwGameEvent);
					gameEvent.SetName(StringEncoder.Encode(eventName));
					gameEvent.SetData(StringEncoder.Encode(HardwareTelemetry.EventPayload.ToString()));
					OWGameEvents.OwGameEventsDllWrapper.owgame_events_trigger_event(this.EventSource.GetSessionHandle(), ref gameEvent);
				}
			}
			// The timer starts at 0, and UpdateTargets adds frame time to it until it reaches 0.5.
			this.DelayTimers.Add(targetId, 0f);
			return;
		}
		this.DelayTimers[targetId] = 0f;
	}

	/// <summary>
	/// Sends an event whose payload carries only the elapsed match time.
	/// </summary>
	private void OnRefreshed()
	{
		string eventName = StringTable2.aaia(462367265);
		string[] values = new string[]
		{
			StringTable2.aaia(462367377),
			StringTable2.aaia(462367467),
			this.Stats.GetElapsedTime().ToString(),
			StringTable2.aaia(462367481)
		};
		if (this.IsActive)
		{
			HardwareTelemetry.EventPayload.Length = 0;
			for (int i = 0; i < values.Length; i++)
			{
				HardwareTelemetry.EventPayload.Append(values[i]);
			}
			OWGameEvents.OwGameEventsDllWrapper.OwGameEvent gameEvent = default(OWGameEvents.OwGameEventsDllWrapper.OwGameEvent);
			gameEvent.SetName(StringEncoder.Encode(eventName));
			gameEvent.SetData(StringEncoder.Encode(HardwareTelemetry.EventPayload.ToString()));
			OWGameEvents.OwGameEventsDllWrapper.owgame_events_trigger_event(this.EventSource.GetSessionHandle(), ref gameEvent);
		}
	}

	/// <summary>
	/// Sends a shield event that names the given player and carries the elapsed time.
	/// OnShieldEventFirst does the same with its own event name and label.
	/// </summary>
	private void OnShieldEventSecond(int playerId)
	{
		string eventName = StringTable2.aaia(462367302);
		string[] values = new string[]
		{
			StringTable2.aaia(462367377),
			StringTable2.aaia(462367314),
			StringTable2.aaia(462367443),
			this.Names.GetPlayerNameFromID(playerId),
			StringTable2.aaia(462367443),
			StringTable2.aaia(462367408),
			StringTable2.aaia(462367467),
			this.Stats.GetElapsedTime().ToString(),
			StringTable2.aaia(462367481)
		};
		if (this.IsActive)
		{
			HardwareTelemetry.EventPayload.Length = 0;
			for (int i = 0; i < values.Length; i++)
			{
				HardwareTelemetry.EventPayload.Append(values[i]);
			}
			OWGameEvents.OwGameEventsDllWrapper.OwGameEvent gameEvent = default(OWGameEvents.OwGameEventsDllWrapper.OwGameEvent);
			gameEvent.SetName(StringEncoder.Encode(eventName));
			gameEvent.SetData(StringEncoder.Encode(HardwareTelemetry.EventPayload.ToString()));
			OWGameEvents.OwGameEventsDllWrapper.owgame_events_trigger_event(this.EventSource.GetSessionHandle(), ref gameEvent);
		}
	}

	private void OnShieldEventFirst(int playerId)
	{
		string eventName = StringTable2.aaia(462367358);
		string[] values = new string[]
		{
			StringTable2.aaia(462367377),
			StringTable2.aaia(462367114),
			StringTable2.aaia(462367443),
			this.Names.GetPlayerNameFromID(playerId),
			StringTable2.aaia(462367443),
			StringTable2.aaia(462367408),
			StringTable2.aaia(462367467),
			this.Stats.GetElapsedTime().ToString(),
			StringTable2.aaia(462367481)
		};
		if (this.IsActive)
		{
			HardwareTelemetry.EventPayload.Length = 0;
			for (int i = 0; i < values.Length; i++)
			{
				HardwareTelemetry.EventPayload.Append(values[i]);
			}
			OWGameEvents.OwGameEventsDllWrapper.OwGameEvent gameEvent = default(OWGameEvents.OwGameEventsDllWrapper.OwGameEvent);
			gameEvent.SetName(StringEncoder.Encode(eventName));
			gameEvent.SetData(StringEncoder.Encode(HardwareTelemetry.EventPayload.ToString()));
			OWGameEvents.OwGameEventsDllWrapper.owgame_events_trigger_event(this.EventSource.GetSessionHandle(), ref gameEvent);
		}
	}

	/// <summary>
	/// Sends one event naming both players in the order given, first and then second.
	/// </summary>
	private void OnUnitAction(int firstPlayerId, int secondPlayerId)
	{
		string eventName = StringTable2.aaia(462367122);
		string[] values = new string[]
		{
			StringTable2.aaia(462367377),
			StringTable2.aaia(462367166),
			StringTable2.aaia(462367443),
			this.Names.GetPlayerNameFromID(firstPlayerId),
			StringTable2.aaia(462367443),
			StringTable2.aaia(462367408),
			StringTable2.aaia(462367253),
			StringTable2.aaia(462367443),
			this.Names.GetPlayerNameFromID(secondPlayerId),
			StringTable2.aaia(462367443),
			StringTable2.aaia(462367408),
			StringTable2.aaia(462367467),
			this.Stats.GetElapsedTime().ToString(),
			StringTable2.aaia(462367481)
		};
		if (this.IsActive)
		{
			HardwareTelemetry.EventPayload.Length = 0;
			for (int i = 0; i < values.Length; i++)
			{
				HardwareTelemetry.EventPayload.Append(values[i]);
			}
			OWGameEvents.OwGameEventsDllWrapper.OwGameEvent gameEvent = default(OWGameEvents.OwGameEventsDllWrapper.OwGameEvent);
			gameEvent.SetName(StringEncoder.Encode(eventName));
			gameEvent.SetData(StringEncoder.Encode(HardwareTelemetry.EventPayload.ToString()));
			OWGameEvents.OwGameEventsDllWrapper.owgame_events_trigger_event(this.EventSource.GetSessionHandle(), ref gameEvent);
		}
		// An action by firstPlayerId clears its low-health mark, so a later low-health drop can be announced
		// again.
		this.ThreatenedTargets.Remove(firstPlayerId);
	}

	/// <summary>
	/// isOn chooses between two event names with the same payload, the elapsed time. The early
	/// return inside the active branch ends the method the same way falling through would.
	/// </summary>
	private void OnPlayerStateChanged(bool isOn)
	{
		if (isOn)
		{
			string eventName = StringTable2.aaia(462367174);
			string[] values = new string[]
			{
				StringTable2.aaia(462367377),
				StringTable2.aaia(462367467),
				this.Stats.GetElapsedTime().ToString(),
				StringTable2.aaia(462367481)
			};
			if (this.IsActive)
			{
				HardwareTelemetry.EventPayload.Length = 0;
				for (int i = 0; i < values.Length; i++)
				{
					HardwareTelemetry.EventPayload.Append(values[i]);
				}
				OWGameEvents.OwGameEventsDllWrapper.OwGameEvent gameEvent = default(OWGameEvents.OwGameEventsDllWrapper.OwGameEvent);
				gameEvent.SetName(StringEncoder.Encode(eventName));
				gameEvent.SetData(StringEncoder.Encode(HardwareTelemetry.EventPayload.ToString()));
				OWGameEvents.OwGameEventsDllWrapper.owgame_events_trigger_event(this.EventSource.GetSessionHandle(), ref gameEvent);
				return;
			}
		}
		else
		{
			string eventName = StringTable2.aaia(462367191);
			string[] values = new string[4];
			values[0] = StringTable2.aaia(462367377);
			values[1] = StringTable2.aaia(462367467);
			values[2] = this.Stats.GetElapsedTime().ToString();
			values[3] = StringTable2.aaia(462367481);
			if (this.IsActive)
			{
				HardwareTelemetry.EventPayload.Length = 0;
				for (int j = 0; j < values.Length; j++)
				{
					HardwareTelemetry.EventPayload.Append(values[j]);
				}
				OWGameEvents.OwGameEventsDllWrapper.OwGameEvent gameEvent = default(OWGameEvents.OwGameEventsDllWrapper.OwGameEvent);
				gameEvent.SetName(StringEncoder.Encode(eventName));
				gameEvent.SetData(StringEncoder.Encode(HardwareTelemetry.EventPayload.ToString()));
				OWGameEvents.OwGameEventsDllWrapper.owgame_events_trigger_event(this.EventSource.GetSessionHandle(), ref gameEvent);
			}
		}
	}

	/// <summary>
	/// Removes the subscriptions one by one, in a different order from RegisterCallbacks.
	/// </summary>
	protected virtual void UnregisterCallbacks()
	{
		this.Damage.UnregisterDamageDealtListener(new Action<int, int, int, TargetType>(this.OnDamageDealt));
		this.Removals.RemoveSessionCreatedListener(new Action<DestroyedEntity>(this.OnEntityDestroyed));
		this.PlayerState.RemoveStateChangedListener(new Action<bool>(this.OnPlayerStateChanged));
		this.Shots.RemoveActionListener(new Action<int, int>(this.OnUnitAction));
		this.Shields.RemoveFirstEventListener(new Action<int>(this.OnShieldEventFirst));
		this.Shields.RemoveSecondEventListener(new Action<int>(this.OnShieldEventSecond));
		this.Notifier.UnsubscribeSecondary(new Action<int, int, FasterList<ChunkDamageInfo>, TargetType>(this.OnCubesDestroyed));
		this.Hits.RemoveEntityAddedCallback(new Action<int, FasterList<ChunkDamageInfo>, bool>(this.OnEntityChanged));
		this.Hits.RemoveRefreshCallback(new Action(this.OnRefreshed));
	}

	/// <summary>
	/// Cube weight is recorded with the shooter attackerId as the attacker and the local id from the target
	/// registry, the player it hit, as the target. It is read by the next Tick flush.
	/// </summary>
	private void OnEntityChanged(int attackerId, FasterList<ChunkDamageInfo> chunks, bool destroyed)
	{
		int localPlayerId = this.Targets.GetLocalPlayerId();
		if (!this.DamageDealt.ContainsKey(attackerId))
		{
			this.DamageDealt.Add(attackerId, new Dictionary<int, float>());
		}
		if (!this.DamageDealt[attackerId].ContainsKey(localPlayerId))
		{
			this.DamageDealt[attackerId].Add(localPlayerId, 0f);
		}
		foreach (ChunkDamageInfo chunk in chunks)
		{
			// Even an empty chunk list leaves a 0 entry for the pair. If PendingDamage also holds
			// that pair, Tick then reports a cube weight of 0.
			this.DamageDealt[attackerId][localPlayerId] = this.DamageDealt[attackerId][localPlayerId] + this.Weights.GetCubeWeight(chunk.GetTypeInfo().cubeType);
		}
	}

	/// <summary>
	/// ElapsedTime keeps growing while nothing is pending, so the first damage after a quiet spell
	/// is flushed on the next tick. With 0.4-second frames, the totals run 0.4, 0.8 and 1.2, a
	/// flush happens at 1.2, and the 0.2 overshoot is dropped when the value is reset to 0.
	/// </summary>
	public virtual void Tick(float deltaTime)
	{
		this.ElapsedTime += deltaTime;
		if (this.ElapsedTime >= 1f && this.PendingDamage.Count > 0)
		{
			foreach (KeyValuePair<int, Dictionary<int, float>> attacker in this.PendingDamage)
			{
				foreach (KeyValuePair<int, float> target in attacker.Value)
				{
					// The damage values come from ApplyDamage and are summed negative amounts. For
					// example, hits of -40 and -15 are reported as -55.
					bool targetIsPlayer = this.Targets.IsLocalPlayer(TargetType.Player, target.Key);
					if (targetIsPlayer)
					{
						// The player took this damage, so the event names the attacker.
						string eventName = StringTable2.aaia(462367207);
						string[] values = new string[]
						{
							StringTable2.aaia(462367377),
							StringTable2.aaia(462367220),
							target.Value.ToString(),
							StringTable2.aaia(462367408),
							StringTable2.aaia(462367253),
							StringTable2.aaia(462367443),
							this.Names.GetPlayerNameFromID(attacker.Key),
							StringTable2.aaia(462367443),
							StringTable2.aaia(462367408),
							StringTable2.aaia(462367467),
							this.Stats.GetElapsedTime().ToString(),
							StringTable2.aaia(462367481)
						};
						if (this.IsActive)
						{
							HardwareTelemetry.EventPayload.Length = 0;
							for (int i = 0; i < values.Length; i++)
							{
								HardwareTelemetry.EventPayload.Append(values[i]);
							}
							OWGameEvents.OwGameEventsDllWrapper.OwGameEvent gameEvent = default(OWGameEvents.OwGameEventsDllWrapper.OwGameEvent);
							gameEvent.SetName(StringEncoder.Encode(eventName));
							gameEvent.SetData(StringEncoder.Encode(HardwareTelemetry.EventPayload.ToString()));
							OWGameEvents.OwGameEventsDllWrapper.owgame_events_trigger_event(this.EventSource.GetSessionHandle(), ref gameEvent);
						}
					}
					else
					{
						// Someone other than the player took this damage, so the event names the
						// target.
						string eventName = StringTable2.aaia(462367002);
						string[] values = new string[12];
						values[0] = StringTable2.aaia(462367377);
						values[1] = StringTable2.aaia(462367220);
						values[2] = target.Value.ToString();
						values[3] = StringTable2.aaia(462367408);
						values[4] = StringTable2.aaia(462367431);
						values[5] = StringTable2.aaia(462367443);
						values[6] = this.Names.GetPlayerNameFromID(target.Key);
						values[7] = StringTable2.aaia(462367443);
						values[8] = StringTable2.aaia(462367408);
						values[9] = StringTable2.aaia(462367467);
						values[10] = this.Stats.GetElapsedTime().ToString();
						values[11] = StringTable2.aaia(462367481);
						if (this.IsActive)
						{
							HardwareTelemetry.EventPayload.Length = 0;
							for (int j = 0; j < values.Length; j++)
							{
								HardwareTelemetry.EventPayload.Append(values[j]);
							}
							OWGameEvents.OwGameEventsDllWrapper.OwGameEvent gameEvent = default(OWGameEvents.OwGameEventsDllWrapper.OwGameEvent);
							gameEvent.SetName(StringEncoder.Encode(eventName));
							gameEvent.SetData(StringEncoder.Encode(HardwareTelemetry.EventPayload.ToString()));
							OWGameEvents.OwGameEventsDllWrapper.owgame_events_trigger_event(this.EventSource.GetSessionHandle(), ref gameEvent);
						}
					}
					// Cube weight is reported only for pairs that also have pending damage.
					// DamageDealt entries for any other pair are thrown away by the Clear below
					// without being sent.
					if (this.DamageDealt.ContainsKey(attacker.Key) && this.DamageDealt[attacker.Key].ContainsKey(target.Key))
					{
						float cubeWeight = this.DamageDealt[attacker.Key][target.Key];
						if (targetIsPlayer)
						{
							string eventName = StringTable2.aaia(462367015);
							string[] values = new string[]
							{
								StringTable2.aaia(462367377),
								StringTable2.aaia(462367024),
								cubeWeight.ToString(),
								StringTable2.aaia(462367408),
								StringTable2.aaia(462367253),
								StringTable2.aaia(462367443),
								this.Names.GetPlayerNameFromID(attacker.Key),
								StringTable2.aaia(462367443),
								StringTable2.aaia(462367408),
								StringTable2.aaia(462367467),
								this.Stats.GetElapsedTime().ToString(),
								StringTable2.aaia(462367481)
							};
							if (this.IsActive)
							{
								HardwareTelemetry.EventPayload.Length = 0;
								for (int k = 0; k < values.Length; k++)
								{
									HardwareTelemetry.EventPayload.Append(values[k]);
								}
								OWGameEvents.OwGameEventsDllWrapper.OwGameEvent gameEvent = default(OWGameEvents.OwGameEventsDllWrapper.OwGameEvent);
								gameEvent.SetName(StringEncoder.Encode(eventName));
								gameEvent.SetData(StringEncoder.Encode(HardwareTelemetry.EventPayload.ToString()));
								OWGameEvents.OwGameEventsDllWrapper.owgame_events_trigger_event(this.EventSource.GetSessionHandle(), ref gameEvent);
							}
						}
						else
						{
							string eventName = StringTable2.aaia(462367059);
							string[] values = new string[]
							{
								StringTable2.aaia(462367377),
								StringTable2.aaia(462367024),
								cubeWeight.ToString(),
								StringTable2.aaia(462367408),
								StringTable2.aaia(462367431),
								StringTable2.aaia(462367443),
								this.Names.GetPlayerNameFromID(target.Key),
								StringTable2.aaia(462367443),
								StringTable2.aaia(462367408),
								StringTable2.aaia(462367467),
								this.Stats.GetElapsedTime().ToString(),
								StringTable2.aaia(462367481)
							};
							if (this.IsActive)
							{
								HardwareTelemetry.EventPayload.Length = 0;
								for (int l = 0; l < values.Length; l++)
								{
									HardwareTelemetry.EventPayload.Append(values[l]);
								}
								OWGameEvents.OwGameEventsDllWrapper.OwGameEvent gameEvent = default(OWGameEvents.OwGameEventsDllWrapper.OwGameEvent);
								gameEvent.SetName(StringEncoder.Encode(eventName));
								gameEvent.SetData(StringEncoder.Encode(HardwareTelemetry.EventPayload.ToString()));
								OWGameEvents.OwGameEventsDllWrapper.owgame_events_trigger_event(this.EventSource.GetSessionHandle(), ref gameEvent);
							}
						}
					}
				}
			}
			// Both maps are cleared only after the loops have finished, because changing a
			// Dictionary while it is being enumerated throws InvalidOperationException.
			this.PendingDamage.Clear();
			this.DamageDealt.Clear();
			this.ElapsedTime = 0f;
		}
	}

	/// <summary>
	/// Updates, for each member of the local player's team, the set of players within 50 units. It
	/// sends an event when a member goes from having no one nearby to having someone nearby. It
	/// then advances the cube-destruction delay timers and sends an expiry event for each timer
	/// that reaches 0.5 seconds.
	/// </summary>
	protected void UpdateTargets(float deltaTime)
	{
		this.AllyBaseEventTimer += deltaTime;
		this.EnemyBaseEventTimer += deltaTime;
		List<int> playerIds = this.Targets.GetIds(TargetType.Player);
		// The local player's team decides whose neighbour sets are tracked, so NeighboursByTarget
		// keys are always members of that team.
		int team = this.Targets.GetTeamId(TargetType.Player, this.Targets.GetLocalPlayerId());
		ReadOnlyCollection<int> teamMembers = this.Targets.GetTeamMemberIds(TargetType.Player, team);
		// Each valid member of the player's team that has a rigidbody is paired with every other
		// valid player-type entity that has one. Entities without a rigidbody are skipped.
		for (int i = teamMembers.Count - 1; i >= 0; i--)
		{
			int memberId = teamMembers[i];
			// Dead members are skipped, so their sets are neither grown nor shrunk on this pass.
			if (this.Validity.IsAlive(TargetType.Player, memberId))
			{
				int memberMachineId = this.Ids.GetMachineId(TargetType.Player, memberId);
				Rigidbody memberBody = this.Bodies.GetRigidbody(TargetType.Player, memberMachineId);
				if (!(memberBody == null))
				{
					for (int j = playerIds.Count - 1; j >= 0; j--)
					{
						int otherId = playerIds[j];
						if (otherId != memberId && this.Validity.IsAlive(TargetType.Player, otherId))
						{
							int otherMachineId = this.Ids.GetMachineId(TargetType.Player, otherId);
							Rigidbody otherBody = this.Bodies.GetRigidbody(TargetType.Player, otherMachineId);
							if (!(otherBody == null))
							{
								// Squared distance avoids a square root, and 2500 is 50 squared.
								// An offset of (30, 40, 0) gives 900 + 1600 = 2500, which is not
								// below the limit, so that pair counts as out of range.
								float sqrDistance = Vector3.SqrMagnitude(memberBody.worldCenterOfMass - otherBody.worldCenterOfMass);
								if (sqrDistance < 2500f)
								{
									HashSet<int> neighbours;
									// The event fires only when the member has no set yet or its
									// set is empty, which is the change from nobody in range to
									// someone in range. Later arrivals are simply added to the set
									// without an event.
									if (!this.NeighboursByTarget.TryGetValue(memberId, out neighbours) || neighbours.Count == 0)
									{
										// TryGetValue leaves neighbours null when the key is
										// missing. An existing empty set is kept and reused rather
										// than added a second time.
										if (neighbours == null)
										{
											neighbours = new HashSet<int>();
											this.NeighboursByTarget.Add(memberId, neighbours);
										}
										string eventName = StringTable2.aaia(462367100);
										string[] values = new string[]
										{
											StringTable2.aaia(462367377),
											StringTable2.aaia(462366849),
											StringTable2.aaia(462367443),
											this.Names.GetPlayerNameFromID(memberId),
											StringTable2.aaia(462367443),
											StringTable2.aaia(462367408),
											StringTable2.aaia(462366895),
											StringTable2.aaia(462367443),
											this.Names.GetPlayerNameFromID(otherId),
											StringTable2.aaia(462367443),
											StringTable2.aaia(462367408),
											StringTable2.aaia(462367467),
											this.Stats.GetElapsedTime().ToString(),
											StringTable2.aaia(462367481)
										};
										if (this.IsActive)
										{
											HardwareTelemetry.EventPayload.Length = 0;
											for (int k = 0; k < values.Length; k++)
											{
												HardwareTelemetry.EventPayload.Append(values[k]);
											}
											OWGameEvents.OwGameEventsDllWrapper.OwGameEvent gameEvent = default(OWGameEvents.OwGameEventsDllWrapper.OwGameEvent);
											gameEvent.SetName(StringEncoder.Encode(eventName));
											gameEvent.SetData(StringEncoder.Encode(HardwareTelemetry.EventPayload.ToString()));
											OWGameEvents.OwGameEventsDllWrapper.owgame_events_trigger_event(this.EventSource.GetSessionHandle(), ref gameEvent);
										}
									}
									if (!neighbours.Contains(otherId))
									{
										neighbours.Add(otherId);
									}
								}
								else
								{
									// Moving out of range removes the other player from the
									// member's set. Once the set is empty, the next player to come
									// in range triggers the event again.
									HashSet<int> neighbours;
									if (this.NeighboursByTarget.TryGetValue(memberId, out neighbours))
									{
										neighbours.Remove(otherId);
									}
								}
							}
						}
					}
				}
			}
		}
		// The static scratch lists are shared by all instances and are emptied at the start of
		// each pass.
		HardwareTelemetry.ExpiredTimers.Clear();
		HardwareTelemetry.RunningTimers.Clear();
		// The timers cannot be changed while the dictionary is being enumerated, so keys are first
		// sorted into expired and running, and the changes are applied after the loop.
		foreach (KeyValuePair<int, float> timer in this.DelayTimers)
		{
			// The timer counts as this frame's time included. For example, 0.3 plus 0.25 gives
			// 0.55 and the timer expires, while 0.1 plus 0.25 gives 0.35 and the timer keeps
			// running at 0.35.
			float elapsed = timer.Value + deltaTime;
			if (elapsed >= 0.5f)
			{
				// The expiry event labels a non-player id with one tag and the player with the
				// other, and names the id in both cases.
				if (!this.Targets.IsLocalPlayer(TargetType.Player, timer.Key))
				{
					string eventName = StringTable2.aaia(462366909);
					string[] values = new string[]
					{
						StringTable2.aaia(462367377),
						StringTable2.aaia(462367431),
						StringTable2.aaia(462367443),
						this.Names.GetPlayerNameFromID(timer.Key),
						StringTable2.aaia(462367443),
						StringTable2.aaia(462367408),
						StringTable2.aaia(462367467),
						this.Stats.GetElapsedTime().ToString(),
						StringTable2.aaia(462367481)
					};
					if (this.IsActive)
					{
						HardwareTelemetry.EventPayload.Length = 0;
						for (int l = 0; l < values.Length; l++)
						{
							HardwareTelemetry.EventPayload.Append(values[l]);
						}
						OWGameEvents.OwGameEventsDllWrapper.OwGameEvent gameEvent = default(OWGameEvents.OwGameEventsDllWrapper.OwGameEvent);
						gameEvent.SetName(StringEncoder.Encode(eventName));
						gameEvent.SetData(StringEncoder.Encode(HardwareTelemetry.EventPayload.ToString()));
						OWGameEvents.OwGameEventsDllWrapper.owgame_events_trigger_event(this.EventSource.GetSessionHandle(), ref gameEvent);
					}
				}
				else
				{
					string eventName = StringTable2.aaia(462366922);
					string[] values = new string[]
					{
						StringTable2.aaia(462367377),
						StringTable2.aaia(462367253),
						StringTable2.aaia(462367443),
						this.Names.GetPlayerNameFromID(timer.Key),
						StringTable2.aaia(462367443),
						StringTable2.aaia(462367408),
						StringTable2.aaia(462367467),
						this.Stats.GetElapsedTime().ToString(),
						StringTable2.aaia(462367481)
					};
					if (this.IsActive)
					{
						HardwareTelemetry.EventPayload.Length = 0;
						for (int m = 0; m < values.Length; m++)
						{
							HardwareTelemetry.EventPayload.Append(values[m]);
						}
						OWGameEvents.OwGameEventsDllWrapper.OwGameEvent gameEvent = default(OWGameEvents.OwGameEventsDllWrapper.OwGameEvent);
						gameEvent.SetName(StringEncoder.Encode(eventName));
						gameEvent.SetData(StringEncoder.Encode(HardwareTelemetry.EventPayload.ToString()));
						OWGameEvents.OwGameEventsDllWrapper.owgame_events_trigger_event(this.EventSource.GetSessionHandle(), ref gameEvent);
					}
				}
				HardwareTelemetry.ExpiredTimers.Add(timer.Key);
			}
			else
			{
				HardwareTelemetry.RunningTimers.Add(timer.Key);
			}
		}
		// Expired keys are removed, so the next cube destruction on that target sends a fresh
		// first event.
		for (int i = HardwareTelemetry.ExpiredTimers.Count - 1; i >= 0; i--)
		{
			this.DelayTimers.Remove(HardwareTelemetry.ExpiredTimers[i]);
		}
		// The running timers get the same frame time that was used in the check above.
		for (int i = HardwareTelemetry.RunningTimers.Count - 1; i >= 0; i--)
		{
			this.DelayTimers[HardwareTelemetry.RunningTimers[i]] = this.DelayTimers[HardwareTelemetry.RunningTimers[i]] + deltaTime;
		}
	}

	/// <summary>
	/// Sorts the hit by whether the attacker and the target are the player, and passes the two
	/// flags to ApplyDamage. Only negative damage is handled, and values of zero or above are
	/// ignored. For example, the local player hitting another player for -40 calls ApplyDamage with
	/// (true, false).
	/// </summary>
	protected virtual void OnDamageDealt(int attackerId, int targetId, int damage, TargetType targetType)
	{
		if (this.Targets.IsLocalPlayer(TargetType.Player, attackerId))
		{
			if (this.Targets.IsLocalPlayer(TargetType.Player, targetId))
			{
				HardwareTelemetry.EventPayload.Length = 0;
				if (damage < 0)
				{
					this.ApplyDamage(attackerId, targetId, damage, true, true);
					return;
				}
			}
			else
			{
				HardwareTelemetry.EventPayload.Length = 0;
				if (damage < 0)
				{
					this.ApplyDamage(attackerId, targetId, damage, true, false);
					return;
				}
			}
		}
		else if (this.Targets.IsLocalPlayer(TargetType.Player, targetId))
		{
			HardwareTelemetry.EventPayload.Length = 0;
			if (damage < 0)
			{
				this.ApplyDamage(attackerId, targetId, damage, false, true);
				return;
			}
		}
		else
		{
			HardwareTelemetry.EventPayload.Length = 0;
			if (damage < 0)
			{
				this.ApplyDamage(attackerId, targetId, damage, false, false);
			}
		}
	}

	/// <summary>
	/// attackerIsPlayer is true when the attacker is the player, and targetIsPlayer is true when the
	/// target is the player. healthFraction is the target's value from the damage registry, compared
	/// against 0.25 as a fraction (0.2 is reported as 20).
	/// </summary>
	protected void ApplyDamage(int attackerId, int targetId, int damage, bool attackerIsPlayer, bool targetIsPlayer)
	{
		// The health fraction is always looked up as a Player-type entity, whatever the hit.
		float healthFraction = this.Damage.GetHealthFraction(TargetType.Player, targetId);
		if (targetIsPlayer)
		{
			// The low-health event is sent at most once per target until the mark is cleared by
			// OnCubesDestroyed, OnUnitAction or the target's removal.
			if (healthFraction < 0.25f && !this.ThreatenedTargets.Contains(targetId))
			{
				string eventName = StringTable2.aaia(462366928);
				string[] values = new string[]
				{
					StringTable2.aaia(462367377),
					StringTable2.aaia(462366968),
					(healthFraction * 100f).ToString(),
					StringTable2.aaia(462367408),
					StringTable2.aaia(462367467),
					this.Stats.GetElapsedTime().ToString(),
					StringTable2.aaia(462367481)
				};
				if (this.IsActive)
				{
					HardwareTelemetry.EventPayload.Length = 0;
					for (int i = 0; i < values.Length; i++)
					{
						HardwareTelemetry.EventPayload.Append(values[i]);
					}
					OWGameEvents.OwGameEventsDllWrapper.OwGameEvent gameEvent = default(OWGameEvents.OwGameEventsDllWrapper.OwGameEvent);
					gameEvent.SetName(StringEncoder.Encode(eventName));
					gameEvent.SetData(StringEncoder.Encode(HardwareTelemetry.EventPayload.ToString()));
					OWGameEvents.OwGameEventsDllWrapper.owgame_events_trigger_event(this.EventSource.GetSessionHandle(), ref gameEvent);
				}
				this.ThreatenedTargets.Add(targetId);
			}
			// Damage is summed per attacker and target, and Tick reports the sums and then clears
			// them.
			if (!this.PendingDamage.ContainsKey(attackerId))
			{
				this.PendingDamage.Add(attackerId, new Dictionary<int, float>());
			}
			if (!this.PendingDamage[attackerId].ContainsKey(targetId))
			{
				this.PendingDamage[attackerId].Add(targetId, 0f);
			}
			this.PendingDamage[attackerId][targetId] += damage;
		}
		else
		{
			// When the player is the attacker, a target dropping below 0.25 is reported by name,
			// and the damage is added to the pending totals.
			if (attackerIsPlayer)
			{
				if (healthFraction < 0.25f && !this.ThreatenedTargets.Contains(targetId))
				{
					string eventName = StringTable2.aaia(462366751);
					string[] values = new string[]
					{
						StringTable2.aaia(462367377),
						StringTable2.aaia(462366760),
						StringTable2.aaia(462367443),
						this.Names.GetPlayerNameFromID(targetId),
						StringTable2.aaia(462367443),
						StringTable2.aaia(462367408),
						StringTable2.aaia(462366968),
						(healthFraction * 100f).ToString(),
						StringTable2.aaia(462367408),
						StringTable2.aaia(462367467),
						this.Stats.GetElapsedTime().ToString(),
						StringTable2.aaia(462367481)
					};
					if (this.IsActive)
					{
						HardwareTelemetry.EventPayload.Length = 0;
						for (int j = 0; j < values.Length; j++)
						{
							HardwareTelemetry.EventPayload.Append(values[j]);
						}
						OWGameEvents.OwGameEventsDllWrapper.OwGameEvent gameEvent = default(OWGameEvents.OwGameEventsDllWrapper.OwGameEvent);
						gameEvent.SetName(StringEncoder.Encode(eventName));
						gameEvent.SetData(StringEncoder.Encode(HardwareTelemetry.EventPayload.ToString()));
						OWGameEvents.OwGameEventsDllWrapper.owgame_events_trigger_event(this.EventSource.GetSessionHandle(), ref gameEvent);
					}
					this.ThreatenedTargets.Add(targetId);
				}
				if (!this.PendingDamage.ContainsKey(attackerId))
				{
					this.PendingDamage.Add(attackerId, new Dictionary<int, float>());
				}
				if (!this.PendingDamage[attackerId].ContainsKey(targetId))
				{
					this.PendingDamage[attackerId].Add(targetId, 0f);
				}
				this.PendingDamage[attackerId][targetId] += damage;
			}
			else if (healthFraction < 0.25f && !this.ThreatenedTargets.Contains(targetId))
			{
				if (!this.Targets.IsAlly(TargetType.Player, targetId))
				{
					string eventName = StringTable2.aaia(462366751);
					string[] values = new string[]
					{
						StringTable2.aaia(462367377),
						StringTable2.aaia(462366760),
						StringTable2.aaia(462367443),
						this.Names.GetPlayerNameFromID(targetId),
						StringTable2.aaia(462367443),
						StringTable2.aaia(462367408),
						StringTable2.aaia(462366968),
						(healthFraction * 100f).ToString(),
						StringTable2.aaia(462367408),
						StringTable2.aaia(462367467),
						this.Stats.GetElapsedTime().ToString(),
						StringTable2.aaia(462367481)
					};
					if (this.IsActive)
					{
						HardwareTelemetry.EventPayload.Length = 0;
						for (int k = 0; k < values.Length; k++)
						{
							HardwareTelemetry.EventPayload.Append(values[k]);
						}
						OWGameEvents.OwGameEventsDllWrapper.OwGameEvent gameEvent = default(OWGameEvents.OwGameEventsDllWrapper.OwGameEvent);
						gameEvent.SetName(StringEncoder.Encode(eventName));
						gameEvent.SetData(StringEncoder.Encode(HardwareTelemetry.EventPayload.ToString()));
						OWGameEvents.OwGameEventsDllWrapper.owgame_events_trigger_event(this.EventSource.GetSessionHandle(), ref gameEvent);
					}
					this.ThreatenedTargets.Add(targetId);
				}
			}
			// Only hits on non-player targets are recorded, and each attacker keeps just its
			// latest target.
			this.LastTargetOf[attackerId] = targetId;
		}
		// When the target is in WatchedTargets, every hit on it sends an event naming the
		// attacker.
		if (this.WatchedTargets.Contains(targetId))
		{
			string eventName = StringTable2.aaia(462366771);
			string[] values = new string[]
			{
				StringTable2.aaia(462367377),
				StringTable2.aaia(462366807),
				StringTable2.aaia(462367443),
				this.Names.GetPlayerNameFromID(attackerId),
				StringTable2.aaia(462367443),
				StringTable2.aaia(462367408),
				StringTable2.aaia(462367467),
				this.Stats.GetElapsedTime().ToString(),
				StringTable2.aaia(462367481)
			};
			if (this.IsActive)
			{
				HardwareTelemetry.EventPayload.Length = 0;
				for (int l = 0; l < values.Length; l++)
				{
					HardwareTelemetry.EventPayload.Append(values[l]);
				}
				OWGameEvents.OwGameEventsDllWrapper.OwGameEvent gameEvent = default(OWGameEvents.OwGameEventsDllWrapper.OwGameEvent);
				gameEvent.SetName(StringEncoder.Encode(eventName));
				gameEvent.SetData(StringEncoder.Encode(HardwareTelemetry.EventPayload.ToString()));
				OWGameEvents.OwGameEventsDllWrapper.owgame_events_trigger_event(this.EventSource.GetSessionHandle(), ref gameEvent);
			}
		}
		// If targetId has a recorded target (lastTarget), targetId is a neighbour of lastTarget, and
		// the attacker is not lastTarget itself, then an event names both the attacker and
		// lastTarget.
		int lastTarget = -1;
		if (this.LastTargetOf.TryGetValue(targetId, out lastTarget))
		{
			HashSet<int> neighbours = null;
			// Example: A hit B, so LastTargetOf[A] is B. When C later hits A and B's neighbour set
			// contains A, the event names C and B. When B itself hits A, no event is sent.
			if (this.NeighboursByTarget.TryGetValue(lastTarget, out neighbours) && neighbours.Contains(targetId) && attackerId != lastTarget)
			{
				string eventName = StringTable2.aaia(462366844);
				string[] values = new string[]
				{
					StringTable2.aaia(462367377),
					StringTable2.aaia(462368671),
					StringTable2.aaia(462367443),
					this.Names.GetPlayerNameFromID(attackerId),
					StringTable2.aaia(462367443),
					StringTable2.aaia(462367408),
					StringTable2.aaia(462368675),
					StringTable2.aaia(462367443),
					this.Names.GetPlayerNameFromID(lastTarget),
					StringTable2.aaia(462367443),
					StringTable2.aaia(462367408),
					StringTable2.aaia(462367467),
					this.Stats.GetElapsedTime().ToString(),
					StringTable2.aaia(462367481)
				};
				if (this.IsActive)
				{
					HardwareTelemetry.EventPayload.Length = 0;
					for (int m = 0; m < values.Length; m++)
					{
						HardwareTelemetry.EventPayload.Append(values[m]);
					}
					OWGameEvents.OwGameEventsDllWrapper.OwGameEvent gameEvent = default(OWGameEvents.OwGameEventsDllWrapper.OwGameEvent);
					gameEvent.SetName(StringEncoder.Encode(eventName));
					gameEvent.SetData(StringEncoder.Encode(HardwareTelemetry.EventPayload.ToString()));
					OWGameEvents.OwGameEventsDllWrapper.owgame_events_trigger_event(this.EventSource.GetSessionHandle(), ref gameEvent);
				}
			}
		}
	}

	/// <summary>
	/// Removes the id as a key from each of these collections. It stays in other members' neighbour
	/// sets, as a LastTargetOf value and as a target inside another attacker's pending map until
	/// those are next changed or flushed.
	/// </summary>
	private void OnEntityDestroyed(DestroyedEntity entity)
	{
		this.WatchedTargets.Remove(entity.Id);
		this.DelayTimers.Remove(entity.Id);
		this.NeighboursByTarget.Remove(entity.Id);
		this.LastTargetOf.Remove(entity.Id);
		this.ThreatenedTargets.Remove(entity.Id);
		this.PendingDamage.Remove(entity.Id);
	}

	/// <summary>
	/// Turns sending off for good, since nothing here sets IsActive back to true. The handler also
	/// removes itself from the closed event.
	/// </summary>
	private void OnSessionClosed()
	{
		this.IsActive = false;
		this.EventSource.RemoveClosedListener(new Action(this.OnSessionClosed));
	}

	/// <summary>
	/// Scratch list of timer ids that expired during the current UpdateTargets pass.
	/// </summary>
	private static List<int> ExpiredTimers = new List<int>();

	/// <summary>
	/// Scratch list of timer ids that are still running during the current UpdateTargets pass.
	/// </summary>
	private static List<int> RunningTimers = new List<int>();

	/// <summary>
	/// One payload builder shared by all instances and handlers, emptied before each event is
	/// built.
	/// </summary>
	protected internal static StringBuilder EventPayload = new StringBuilder();

	protected int AllyBaseHealth;

	protected int EnemyBaseHealth;

	protected int AllyBaseHalfHealth;

	protected int EnemyBaseHalfHealth;

	/// <summary>
	/// Ids whose every hit in ApplyDamage is announced, and which are removed when the entity is
	/// destroyed.
	/// </summary>
	protected HashSet<int> WatchedTargets = new HashSet<int>();

	/// <summary>
	/// Team member id mapped to the ids of the players currently within 50 units of it.
	/// </summary>
	protected Dictionary<int, HashSet<int>> NeighboursByTarget = new Dictionary<int, HashSet<int>>();

	/// <summary>
	/// Attacker id mapped to the last non-player target it damaged.
	/// </summary>
	protected Dictionary<int, int> LastTargetOf = new Dictionary<int, int>();

	/// <summary>
	/// Target id mapped to the seconds since its last cube-destruction event was sent or its timer
	/// was reset.
	/// </summary>
	protected Dictionary<int, float> DelayTimers = new Dictionary<int, float>();

	/// <summary>
	/// Seconds since the last damage flush in Tick.
	/// </summary>
	protected float ElapsedTime;

	/// <summary>
	/// Ids already reported below a quarter of their health.
	/// </summary>
	protected HashSet<int> ThreatenedTargets = new HashSet<int>();

	/// <summary>
	/// Attacker mapped to target mapped to summed negative damage, waiting for the next flush.
	/// </summary>
	protected Dictionary<int, Dictionary<int, float>> PendingDamage = new Dictionary<int, Dictionary<int, float>>();

	/// <summary>
	/// Attacker mapped to target mapped to summed cube weight destroyed, sent only together with a
	/// matching pending-damage pair.
	/// </summary>
	protected Dictionary<int, Dictionary<int, float>> DamageDealt = new Dictionary<int, Dictionary<int, float>>();

	/// <summary>
	/// Gates every send, and is cleared once the session closes.
	/// </summary>
	protected internal bool IsActive = true;

	protected float AllyBaseEventTimer = 5f;

	protected float EnemyBaseEventTimer = 5f;

	protected bool IsEnabled;

	protected WeaponContext Context;

	private TargetRegistry targets;

	private CubeActionService shots;

	private DamageRegistry damage;

	private ShieldEvents shields;

	private ShipNames names;

	private EntityChangeNotifier hits;

	private BodyRegistry bodies;

	private ShipStats stats;

	private INetworkSession eventSource;

	private IAssetLoader ids;

	private SignalBus signals;

	private PlayerStateEvents playerState;

	private CubeTypeDatabase weights;

	private MessageBus removals;

	private EntityValidator validity;

	private TargetEventHub notifier;
}
