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
	void IDependencyInjectable.OnDependenciesInjected()
	{
		// When the check fails, no listener is added.
		this.IsEnabled = acl.nbf(StringTable2.aaia(462386019));
		if (!this.IsEnabled)
		{
			return;
		}
		this.EventSource.AddConnectedListener(new Action(this.OnSessionConnected));
	}

	void IWaitForFrameworkDestruction.OnFrameworkDestroyed()
	{
		this.UnregisterCallbacks();
	}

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
	/// Callbacks are registered only here, so nothing is tracked until a context is set. Calling
	/// this twice registers every handler twice.
	/// </summary>
	public void SetContext(WeaponContext a)
	{
		this.Context = a;
		this.RegisterCallbacks();
	}

	protected virtual void RegisterCallbacks()
	{
		this.Damage.ufv(new Action<int, int, int, TargetType>(this.OnDamageDealt));
		this.Notifier.SubscribeSecondary(new Action<int, int, FasterList<ChunkDamageInfo>, TargetType>(this.OnCubesDestroyed));
		// The same accumulation as OnEntityChanged, but keyed by the given attacker and done only
		// when a is the player.
		this.Hits.AddPlayerAddedCallback(delegate(int a, int b, FasterList<ChunkDamageInfo> c, bool g)
		{
			if (this.Targets.IsLocalPlayer(TargetType.Player, a))
			{
				if (!this.DamageDealt.ContainsKey(a))
				{
					this.DamageDealt.Add(a, new Dictionary<int, float>());
				}
				if (!this.DamageDealt[a].ContainsKey(b))
				{
					this.DamageDealt[a].Add(b, 0f);
				}
				foreach (ChunkDamageInfo chunk in c)
				{
					this.DamageDealt[a][b] = this.DamageDealt[a][b] + (float)this.Weights.GetCubeWeight(chunk.GetTypeInfo().cubeType);
				}
			}
		});
		this.Hits.AddEntityAddedCallback(new Action<int, FasterList<ChunkDamageInfo>, bool>(this.OnEntityChanged));
		this.Hits.AddRefreshCallback(new Action(this.OnRefreshed));
		this.Removals.AddSessionCreatedListener(new Action<DestroyedEntity>(this.OnEntityDestroyed));
		this.PlayerState.nfy(new Action<bool>(this.OnPlayerStateChanged));
		this.Shots.__n01f67f3e153cba9e8c740acd(new Action<int, int>(this.OnUnitAction));
		this.Shields.izw(new Action<int>(this.OnShieldEventFirst));
		this.Shields.izy(new Action<int>(this.OnShieldEventSecond));
	}

	private void OnCubesDestroyed(int a, int b, FasterList<ChunkDamageInfo> c, TargetType g)
	{
		bool flag = this.Targets.IsLocalPlayer(TargetType.Player, a);
		bool flag2 = this.Targets.IsLocalPlayer(TargetType.Player, b);
		uint num = 0U;
		for (int i = 0; i < c.Count; i++)
		{
			// num is the summed weight of every destroyed cube type in this batch. An empty list
			// gives 0.
			num += (uint)this.Weights.GetCubeWeight(c[i].GetTypeInfo().cubeType);
		}
		// The threatened mark is dropped once the target's value is back above 0.25, so a later
		// drop below that can announce low health again.
		if (this.ThreatenedTargets.Contains(b) && this.Damage.ugu(TargetType.Player, b) > 0.25f)
		{
			this.ThreatenedTargets.Remove(b);
		}
		// Cube losses are reported only when the player is one of the two sides, and never for
		// fusion-shield hits.
		if (!flag && !flag2)
		{
			return;
		}
		if (g == TargetType.FusionShield)
		{
			return;
		}
		// Each target gets one event, and then a 0.5 s timer starts in DelayTimers. A repeat hit
		// within that window only resets the timer to zero, with no new event. UpdateTargets sends
		// a follow-up event when the timer expires.
		if (!this.DelayTimers.ContainsKey(b))
		{
			if (flag)
			{
				string eventName = StringTable2.aaia(462367365);
				string[] values = new string[]
				{
					StringTable2.aaia(462367377),
					StringTable2.aaia(462367400),
					num.ToString(),
					StringTable2.aaia(462367408),
					StringTable2.aaia(462367431),
					StringTable2.aaia(462367443),
					this.Names.GetPlayerNameFromID(b),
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
				string eventName = StringTable2.aaia(462367472);
				string[] values = new string[12];
				values[0] = StringTable2.aaia(462367377);
				values[1] = StringTable2.aaia(462367400);
				values[2] = num.ToString();
				values[3] = StringTable2.aaia(462367408);
				values[4] = StringTable2.aaia(462367253);
				values[5] = StringTable2.aaia(462367443);
				values[6] = this.Names.GetPlayerNameFromID(a);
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
			// The first hit adds the key at 0. Add would throw on a duplicate, but the ContainsKey
			// check above prevents that.
			this.DelayTimers.Add(b, 0f);
			return;
		}
		this.DelayTimers[b] = 0f;
	}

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

	private void OnShieldEventSecond(int a)
	{
		string eventName = StringTable2.aaia(462367302);
		string[] values = new string[]
		{
			StringTable2.aaia(462367377),
			StringTable2.aaia(462367314),
			StringTable2.aaia(462367443),
			this.Names.GetPlayerNameFromID(a),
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

	private void OnShieldEventFirst(int a)
	{
		string eventName = StringTable2.aaia(462367358);
		string[] values = new string[]
		{
			StringTable2.aaia(462367377),
			StringTable2.aaia(462367114),
			StringTable2.aaia(462367443),
			this.Names.GetPlayerNameFromID(a),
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

	private void OnUnitAction(int a, int b)
	{
		string eventName = StringTable2.aaia(462367122);
		string[] values = new string[]
		{
			StringTable2.aaia(462367377),
			StringTable2.aaia(462367166),
			StringTable2.aaia(462367443),
			this.Names.GetPlayerNameFromID(a),
			StringTable2.aaia(462367443),
			StringTable2.aaia(462367408),
			StringTable2.aaia(462367253),
			StringTable2.aaia(462367443),
			this.Names.GetPlayerNameFromID(b),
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
		// An action by a clears its low-health mark, so a later low-health drop can be announced
		// again.
		this.ThreatenedTargets.Remove(a);
	}

	/// <summary>
	/// Sends one of two events depending on the state flag. Each carries only the stats value.
	/// </summary>
	private void OnPlayerStateChanged(bool a)
	{
		if (a)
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
	/// This removes only the handlers listed here. Handlers added with anonymous delegates cannot
	/// be matched for removal.
	/// </summary>
	protected virtual void UnregisterCallbacks()
	{
		this.Damage.ufw(new Action<int, int, int, TargetType>(this.OnDamageDealt));
		this.Removals.RemoveSessionCreatedListener(new Action<DestroyedEntity>(this.OnEntityDestroyed));
		this.PlayerState.nfz(new Action<bool>(this.OnPlayerStateChanged));
		this.Shots.__n10f20e0def002a6ceb1a5263(new Action<int, int>(this.OnUnitAction));
		this.Shields.izx(new Action<int>(this.OnShieldEventFirst));
		this.Shields.izz(new Action<int>(this.OnShieldEventSecond));
		this.Notifier.UnsubscribeSecondary(new Action<int, int, FasterList<ChunkDamageInfo>, TargetType>(this.OnCubesDestroyed));
		this.Hits.RemoveEntityAddedCallback(new Action<int, FasterList<ChunkDamageInfo>, bool>(this.OnEntityChanged));
		this.Hits.RemoveRefreshCallback(new Action(this.OnRefreshed));
	}

	/// <summary>
	/// Cube weight is recorded with the shooter a as the attacker and the local id from the target
	/// registry, the player it hit, as the target. It is read by the next Tick flush.
	/// </summary>
	private void OnEntityChanged(int a, FasterList<ChunkDamageInfo> b, bool c)
	{
		int num = this.Targets.GetLocalPlayerId();
		if (!this.DamageDealt.ContainsKey(a))
		{
			this.DamageDealt.Add(a, new Dictionary<int, float>());
		}
		if (!this.DamageDealt[a].ContainsKey(num))
		{
			this.DamageDealt[a].Add(num, 0f);
		}
		foreach (ChunkDamageInfo chunk in b)
		{
			this.DamageDealt[a][num] = this.DamageDealt[a][num] + (float)this.Weights.GetCubeWeight(chunk.GetTypeInfo().cubeType);
		}
	}

	public virtual void Tick(float a)
	{
		this.ElapsedTime += a;
		// Pending damage is flushed at most once per second of accumulated tick time, and only
		// when something is pending. With 0.4 s ticks, for example, the flush happens on the third
		// tick (1.2 s), and the timer then restarts from zero.
		if (this.ElapsedTime >= 1f && this.PendingDamage.Count > 0)
		{
			// PendingDamage is keyed by attacker, then target, and holds summed damage. The nested
			// loops send one event for each pair, worded by whether the target is the player.
			foreach (KeyValuePair<int, Dictionary<int, float>> keyValuePair in this.PendingDamage)
			{
				Dictionary<int, float>.Enumerator enumerator2 = keyValuePair.Value.GetEnumerator();
				while (enumerator2.MoveNext())
				{
					KeyValuePair<int, float> keyValuePair2 = enumerator2.Current;
					bool flag = this.Targets.IsLocalPlayer(TargetType.Player, keyValuePair2.Key);
					if (flag)
					{
						string eventName = StringTable2.aaia(462367207);
						string[] values = new string[]
						{
							StringTable2.aaia(462367377),
							StringTable2.aaia(462367220),
							keyValuePair2.Value.ToString(),
							StringTable2.aaia(462367408),
							StringTable2.aaia(462367253),
							StringTable2.aaia(462367443),
							this.Names.GetPlayerNameFromID(keyValuePair.Key),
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
						string eventName = StringTable2.aaia(462367002);
						string[] values = new string[12];
						values[0] = StringTable2.aaia(462367377);
						values[1] = StringTable2.aaia(462367220);
						values[2] = keyValuePair2.Value.ToString();
						values[3] = StringTable2.aaia(462367408);
						values[4] = StringTable2.aaia(462367431);
						values[5] = StringTable2.aaia(462367443);
						values[6] = this.Names.GetPlayerNameFromID(keyValuePair2.Key);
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
					// A second event is sent only when DamageDealt holds a value for the same
					// attacker and target pair. That value is the summed cube weight recorded by
					// the entity callbacks during the same window.
					if (this.DamageDealt.ContainsKey(keyValuePair.Key) && this.DamageDealt[keyValuePair.Key].ContainsKey(keyValuePair2.Key))
					{
						float num = this.DamageDealt[keyValuePair.Key][keyValuePair2.Key];
						if (flag)
						{
							string eventName = StringTable2.aaia(462367015);
							string[] values = new string[]
							{
								StringTable2.aaia(462367377),
								StringTable2.aaia(462367024),
								num.ToString(),
								StringTable2.aaia(462367408),
								StringTable2.aaia(462367253),
								StringTable2.aaia(462367443),
								this.Names.GetPlayerNameFromID(keyValuePair.Key),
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
								num.ToString(),
								StringTable2.aaia(462367408),
								StringTable2.aaia(462367431),
								StringTable2.aaia(462367443),
								this.Names.GetPlayerNameFromID(keyValuePair2.Key),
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
			// Both maps are cleared together, so cube weights only pair with damage from the same
			// one-second window. Any weight recorded for a pair with no pending damage is dropped
			// here.
			this.PendingDamage.Clear();
			this.DamageDealt.Clear();
			this.ElapsedTime = 0f;
		}
	}

	/// <summary>
	/// The advancing ScanTimer and UpdateTimer are not read here. Each call both scans for
	/// proximity and ages the delay timers.
	/// </summary>
	protected void UpdateTargets(float a)
	{
		this.ScanTimer += a;
		this.UpdateTimer += a;
		List<int> list = this.Targets.GetIds(TargetType.Player);
		int team = this.Targets.GetTeamId(TargetType.Player, this.Targets.GetLocalPlayerId());
		ReadOnlyCollection<int> readOnlyCollection = this.Targets.nod(TargetType.Player, team);
		// Each valid member of the player's team that has a rigidbody is paired with every other
		// valid player-type entity that has one. Entities without a rigidbody are skipped.
		for (int i = readOnlyCollection.Count - 1; i >= 0; i--)
		{
			int num = readOnlyCollection[i];
			if (this.Validity.IsAlive(TargetType.Player, num))
			{
				int num2 = this.Ids.GetMachineId(TargetType.Player, num);
				Rigidbody rigidbody = this.Bodies.GetRigidbody(TargetType.Player, num2);
				if (!(rigidbody == null))
				{
					for (int j = list.Count - 1; j >= 0; j--)
					{
						int num3 = list[j];
						if (num3 != num && this.Validity.IsAlive(TargetType.Player, num3))
						{
							int num4 = this.Ids.GetMachineId(TargetType.Player, num3);
							Rigidbody rigidbody2 = this.Bodies.GetRigidbody(TargetType.Player, num4);
							if (!(rigidbody2 == null))
							{
								float num5 = Vector3.SqrMagnitude(rigidbody.worldCenterOfMass - rigidbody2.worldCenterOfMass);
								// A squared distance of 2500 corresponds to 50 units between
								// centres of mass. Taking the square avoids a square root.
								if (num5 < 2500f)
								{
									HashSet<int> hashSet;
									// The proximity event fires only when the target's neighbour
									// set is missing or empty, so it signals the first entity to
									// come close rather than every one.
									if (!this.NeighboursByTarget.TryGetValue(num, out hashSet) || hashSet.Count == 0)
									{
										if (hashSet == null)
										{
											hashSet = new HashSet<int>();
											this.NeighboursByTarget.Add(num, hashSet);
										}
										string eventName = StringTable2.aaia(462367100);
										string[] values = new string[]
										{
											StringTable2.aaia(462367377),
											StringTable2.aaia(462366849),
											StringTable2.aaia(462367443),
											this.Names.GetPlayerNameFromID(num),
											StringTable2.aaia(462367443),
											StringTable2.aaia(462367408),
											StringTable2.aaia(462366895),
											StringTable2.aaia(462367443),
											this.Names.GetPlayerNameFromID(num3),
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
									if (!hashSet.Contains(num3))
									{
										hashSet.Add(num3);
									}
								}
								else
								{
									// Moving out of range removes the neighbour, and an empty set
									// re-arms the proximity event above.
									HashSet<int> hashSet;
									if (this.NeighboursByTarget.TryGetValue(num, out hashSet))
									{
										hashSet.Remove(num3);
									}
								}
							}
						}
					}
				}
			}
		}
		// Static scratch lists are reused on every call. Keys are collected first because
		// DelayTimers cannot be modified while it is being enumerated.
		HardwareTelemetry.ExpiredTimers.Clear();
		HardwareTelemetry.RunningTimers.Clear();
		foreach (KeyValuePair<int, float> keyValuePair in this.DelayTimers)
		{
			// The timer is tested with this frame's delta added, for example 0.45 + 0.1 ≥ 0.5, so
			// it expires now. Unexpired timers are advanced by the same delta afterwards.
			float num6 = keyValuePair.Value + a;
			if (num6 >= 0.5f)
			{
				// On expiry, the wording depends on whether the entity is the player, and the key
				// is then removed.
				if (!this.Targets.IsLocalPlayer(TargetType.Player, keyValuePair.Key))
				{
					string eventName = StringTable2.aaia(462366909);
					string[] values = new string[]
					{
						StringTable2.aaia(462367377),
						StringTable2.aaia(462367431),
						StringTable2.aaia(462367443),
						this.Names.GetPlayerNameFromID(keyValuePair.Key),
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
						this.Names.GetPlayerNameFromID(keyValuePair.Key),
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
				HardwareTelemetry.ExpiredTimers.Add(keyValuePair.Key);
			}
			else
			{
				HardwareTelemetry.RunningTimers.Add(keyValuePair.Key);
			}
		}
		for (int n = HardwareTelemetry.ExpiredTimers.Count - 1; n >= 0; n--)
		{
			this.DelayTimers.Remove(HardwareTelemetry.ExpiredTimers[n]);
		}
		for (int num7 = HardwareTelemetry.RunningTimers.Count - 1; num7 >= 0; num7--)
		{
			this.DelayTimers[HardwareTelemetry.RunningTimers[num7]] = this.DelayTimers[HardwareTelemetry.RunningTimers[num7]] + a;
		}
	}

	/// <summary>
	/// Only negative amounts reach ApplyDamage, so zero or positive values are ignored. The payload
	/// buffer is cleared on every path before that check.
	/// </summary>
	protected virtual void OnDamageDealt(int a, int b, int c, TargetType g)
	{
		if (this.Targets.IsLocalPlayer(TargetType.Player, a))
		{
			if (this.Targets.IsLocalPlayer(TargetType.Player, b))
			{
				HardwareTelemetry.EventPayload.Length = 0;
				// The two flags passed on are whether the attacker is the player and whether the
				// target is the player.
				if (c < 0)
				{
					this.ApplyDamage(a, b, c, true, true);
					return;
				}
			}
			else
			{
				HardwareTelemetry.EventPayload.Length = 0;
				if (c < 0)
				{
					this.ApplyDamage(a, b, c, true, false);
					return;
				}
			}
		}
		else if (this.Targets.IsLocalPlayer(TargetType.Player, b))
		{
			HardwareTelemetry.EventPayload.Length = 0;
			if (c < 0)
			{
				this.ApplyDamage(a, b, c, false, true);
				return;
			}
		}
		else
		{
			HardwareTelemetry.EventPayload.Length = 0;
			if (c < 0)
			{
				this.ApplyDamage(a, b, c, false, false);
			}
		}
	}

	/// <summary>
	/// g is true when the attacker is the player, and r is true when the target is the player. num
	/// is the target's value from the damage registry, compared against 0.25 as a fraction (0.2 is
	/// reported as 20).
	/// </summary>
	protected void ApplyDamage(int a, int b, int c, bool g, bool r)
	{
		float num = this.Damage.ugu(TargetType.Player, b);
		if (r)
		{
			// The low-health event fires once for each target. ThreatenedTargets suppresses
			// repeats until the target is removed from it by OnCubesDestroyed (value back above
			// 0.25), by OnUnitAction, or by OnEntityDestroyed.
			if (num < 0.25f && !this.ThreatenedTargets.Contains(b))
			{
				string eventName = StringTable2.aaia(462366928);
				string[] values = new string[]
				{
					StringTable2.aaia(462367377),
					StringTable2.aaia(462366968),
					(num * 100f).ToString(),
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
				this.ThreatenedTargets.Add(b);
			}
			if (!this.PendingDamage.ContainsKey(a))
			{
				this.PendingDamage.Add(a, new Dictionary<int, float>());
			}
			if (!this.PendingDamage[a].ContainsKey(b))
			{
				this.PendingDamage[a].Add(b, 0f);
			}
			Dictionary<int, float> dictionary = this.PendingDamage[a];
			int num2 = b;
			// Damage is summed as a negative float until Tick flushes it. For example, two hits of
			// -30 and -12 give -42.
			dictionary[num2] += (float)c;
		}
		else
		{
			if (g)
			{
				if (num < 0.25f && !this.ThreatenedTargets.Contains(b))
				{
					string eventName = StringTable2.aaia(462366751);
					string[] values = new string[]
					{
						StringTable2.aaia(462367377),
						StringTable2.aaia(462366760),
						StringTable2.aaia(462367443),
						this.Names.GetPlayerNameFromID(b),
						StringTable2.aaia(462367443),
						StringTable2.aaia(462367408),
						StringTable2.aaia(462366968),
						(num * 100f).ToString(),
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
					this.ThreatenedTargets.Add(b);
				}
				if (!this.PendingDamage.ContainsKey(a))
				{
					this.PendingDamage.Add(a, new Dictionary<int, float>());
				}
				if (!this.PendingDamage[a].ContainsKey(b))
				{
					this.PendingDamage[a].Add(b, 0f);
				}
				Dictionary<int, float> dictionary2 = this.PendingDamage[a];
				int num3 = b;
				dictionary2[num3] += (float)c;
			}
			else if (num < 0.25f && !this.ThreatenedTargets.Contains(b))
			{
				if (!this.Targets.IsAlly(TargetType.Player, b))
				{
					string eventName = StringTable2.aaia(462366751);
					string[] values = new string[]
					{
						StringTable2.aaia(462367377),
						StringTable2.aaia(462366760),
						StringTable2.aaia(462367443),
						this.Names.GetPlayerNameFromID(b),
						StringTable2.aaia(462367443),
						StringTable2.aaia(462367408),
						StringTable2.aaia(462366968),
						(num * 100f).ToString(),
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
					this.ThreatenedTargets.Add(b);
				}
			}
			// Only damage between two non-player entities updates LastTargetOf. The lookup below
			// uses it to spot a third party hitting someone who is already engaged.
			this.LastTargetOf[a] = b;
		}
		// Any hit on a watched target sends an event naming the attacker.
		if (this.WatchedTargets.Contains(b))
		{
			string eventName = StringTable2.aaia(462366771);
			string[] values = new string[]
			{
				StringTable2.aaia(462367377),
				StringTable2.aaia(462366807),
				StringTable2.aaia(462367443),
				this.Names.GetPlayerNameFromID(a),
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
		// If b has a recorded target (num4), b is a neighbour of num4, and the attacker is not
		// num4 itself, then an event names both the attacker and num4.
		int num4 = -1;
		if (this.LastTargetOf.TryGetValue(b, out num4))
		{
			HashSet<int> hashSet = null;
			if (this.NeighboursByTarget.TryGetValue(num4, out hashSet) && hashSet.Contains(b) && a != num4)
			{
				string eventName = StringTable2.aaia(462366844);
				string[] values = new string[]
				{
					StringTable2.aaia(462367377),
					StringTable2.aaia(462368671),
					StringTable2.aaia(462367443),
					this.Names.GetPlayerNameFromID(a),
					StringTable2.aaia(462367443),
					StringTable2.aaia(462367408),
					StringTable2.aaia(462368675),
					StringTable2.aaia(462367443),
					this.Names.GetPlayerNameFromID(num4),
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
	/// This forgets everything held for the destroyed entity, where it appears as a key or set
	/// member. It is not removed from other entities' neighbour sets or from inner PendingDamage
	/// maps, and LastTargetOf values that point to it remain.
	/// </summary>
	private void OnEntityDestroyed(DestroyedEntity a)
	{
		this.WatchedTargets.Remove(a.Id);
		this.DelayTimers.Remove(a.Id);
		this.NeighboursByTarget.Remove(a.Id);
		this.LastTargetOf.Remove(a.Id);
		this.ThreatenedTargets.Remove(a.Id);
		this.PendingDamage.Remove(a.Id);
	}

	private void OnSessionConnected()
	{
		// This handler also removes its own listener, so it runs at most once for each
		// registration.
		this.IsActive = false;
		this.EventSource.RemoveConnectedListener(new Action(this.OnSessionConnected));
	}

	private static List<int> ExpiredTimers = new List<int>();

	private static List<int> RunningTimers = new List<int>();

	/// <summary>
	/// Shared by every instance and every event method: each send clears it, appends the parts in
	/// order and reads it back. It must stay single-threaded, and nothing may append to it between
	/// the clear and the ToString.
	/// </summary>
	protected internal static StringBuilder EventPayload = new StringBuilder();

	protected int ShotCount;

	protected int HitCount;

	protected int KillCount;

	protected int MissCount;

	protected HashSet<int> WatchedTargets = new HashSet<int>();

	protected Dictionary<int, HashSet<int>> NeighboursByTarget = new Dictionary<int, HashSet<int>>();

	protected Dictionary<int, int> LastTargetOf = new Dictionary<int, int>();

	protected Dictionary<int, float> DelayTimers = new Dictionary<int, float>();

	protected float ElapsedTime;

	protected HashSet<int> ThreatenedTargets = new HashSet<int>();

	protected Dictionary<int, Dictionary<int, float>> PendingDamage = new Dictionary<int, Dictionary<int, float>>();

	protected Dictionary<int, Dictionary<int, float>> DamageDealt = new Dictionary<int, Dictionary<int, float>>();

	/// <summary>
	/// Every send checks this flag, so events go out only while it is true. It starts true and
	/// OnSessionConnected sets it to false.
	/// </summary>
	protected internal bool IsActive = true;

	protected float ScanTimer = 5f;

	protected float UpdateTimer = 5f;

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
