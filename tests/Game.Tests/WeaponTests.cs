using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Network.Events;
using Simulation;
using Simulation.Hardware.Weapons;
using Simulation.SinglePlayer;
using Svelto.DataStructures;
using Svelto.Observer.IntraNamespace;
using UnityEngine;
using Xunit;
using static Game.Tests.BattleStart;

namespace Game.Tests
{
	public class WeaponTests
	{
		/// <summary>
		/// These are slot ids: Player is the local player and Bot the AI, as BotPower confirms
		/// further down.
		/// </summary>
		const int Player = 1;
		const int Bot = 2;


		static void Fire(BattleStart battle, ItemDropState shot)
		{
			battle.Send(NetworkEvent.FireWeapon, shot);
		}

		/// <summary>
		/// The rail gun sits in cell (1,2,1) of each robot's grid.
		/// </summary>
		static WeaponComponentImplementor RailGun(BattleCompositionRoot.Robot robot)
		{
			return robot.grid.GetCubeObject(new Byte3(1, 2, 1)).GetComponent<WeaponComponentImplementor>();
		}

		static AIAgentDataComponentsNode BotPower(BattleStart battle)
		{
			return battle.Root.Nodes.QueryNodes<AIAgentDataComponentsNode>()[0];
		}

		[Fact]
		public void AShotGoesThroughTheBattleServerAndDamagesOrDestroysTheCubesItHits()
		{
			BattleStart battle = new BattleStart();
			List<int> destroyedByShooter = new List<int>();
			// Each event records shooter × 10 + destroyed cube count, so 11 means shooter 1
			// destroyed one cube.
			battle.Get<TargetEventHub>().SubscribePrimary((shooter, target, cubes, type) => destroyedByShooter.Add(shooter * 10 + cubes.Count));
			// 40 damages (1,1,1), 200 destroys (2,1,1), and the hit at (2,0,1) leaves no damaged
			// chunk.
			Fire(battle, Shot(Player, Hit(Bot, 1, 1, 1, 40), Hit(Bot, 2, 1, 1, 200), Hit(Bot, 2, 0, 1, 5)));

			Assert.Equal(8, battle.Root.Server.CubesLeft(Bot));
			Assert.Equal(8, battle.Bot.grid.GetCubeCount());
			Assert.Null(battle.Bot.grid.GetCubeObject(new Byte3(2, 1, 1)));
			ChunkDamageInfo damaged = battle.Bot.grid.GetDamagedChunks().Single();
			// The cube at (1,1,1) has 100 health and took 40, leaving 60.
			Assert.Equal(new[] { 40, 60, 100 }, new[] { damaged.damage, damaged.currentHealth, damaged.totalHealth });
			Assert.Equal(new[] { 11 }, destroyedByShooter);
			battle.End();
		}

		[Fact]
		public void ADeadPlayersShotIsDroppedAndOnlyAClientPlaysHitOrMissSounds()
		{
			BattleStart battle = new BattleStart();
			// An invalidated shooter's shot is dropped before any damage is applied.
			battle.Get<BattlePlayers>().Invalidate(TargetType.Player, Player);
			Fire(battle, Shot(Player, Hit(Bot, 1, 1, 1, 40)));
			Assert.Empty(battle.Bot.grid.GetDamagedChunks());

			battle.Get<BattlePlayers>().AddPlayer(Player, Player, 0, true);
			Fire(battle, Shot(Player, Hit(Bot, 1, 1, 1, 40)));
			// Outside a client match, no sound events are posted.
			Assert.Empty(Fabric.EventManager.Instance.posted);
			battle.End();

			// A match against a remote player is a client's.
			battle = AgainstAPlayer();
			Fire(battle, Shot(Player, Hit(Bot, 1, 1, 1, 10)));
			// A shot counts as one WeaponHit if anything lands, even alongside a miss at (9,9,9).
			// Only a shot that lands nothing plays WeaponMiss.
			Fire(battle, Shot(Player, Hit(Bot, 2, 1, 1, 10), Hit(Bot, 9, 9, 9, 10)));
			Fire(battle, Shot(Player, Hit(Bot, 9, 9, 9, 10)));
			Assert.Equal(new[] { "WeaponHit", "WeaponHit", "WeaponMiss" }, Fabric.EventManager.Instance.posted);
			battle.End();
		}

		[Fact]
		public void ABotsShotsDrawOnItsPowerPoolWhichRefillsEachPhysicsStepUpToItsMaximum()
		{
			BattleStart battle = new BattleStart();
			AIAgentDataComponentsNode bot = BotPower(battle);
			// The pool is the stats' 1000 plus 500; the rail gun, built before the bot, costs 50.
			Assert.Equal(1500f, bot.aiPowerConsumptionComponent.power);
			Assert.Equal(50f, bot.aiPowerConsumptionComponent.currentWeaponPowerConsumption);

			battle.Get<INetworkCommandSender>().SendNetworkCommand(NetworkEvent.FireWeapon, Shot(Bot, Hit(Player, 0, 1, 0, 10)));
			// A command sent this way arrives only after frames have run, so the loop waits up to
			// 5 frames for the damage to show.
			for (int frame = 0; frame < 5 && battle.Local.grid.GetDamagedChunks().Count == 0; frame++)
				GameStart.RunFrames(1);
			// 1500 - 50 = 1450.
			Assert.Equal(1450f, bot.aiPowerConsumptionComponent.power);
			// 0.1 of 1500 a second, over a 0.02 s step.
			GameStart.RunFrames(1);
			Assert.Equal(1453f, bot.aiPowerConsumptionComponent.power, 3);

			// The player's shot fires its rail gun, which draws on no pool: the bot's keeps refilling.
			Fire(battle, Shot(Player, Hit(Bot, 1, 1, 1, 1)));
			// The rise of 9 over 1453 is refill alone.
			Assert.Equal(1462f, bot.aiPowerConsumptionComponent.power, 3);
			battle.End();
		}

		[Fact]
		public void ABotOutOfPowerIsHeldAtZeroUntilItsPoolRefills()
		{
			BattleStart battle = new BattleStart();
			AIAgentDataComponentsNode bot = BotPower(battle);
			int shots = 0;
			// SetWeaponState draws power without running frames. The 100-shot cap keeps the loop
			// finite if the pool never goes negative.
			while (bot.aiPowerConsumptionComponent.power >= 0f && shots++ < 100)
				battle.Get<WeaponUsageTracker>().SetWeaponState(Shot(Bot), TargetType.Player);
			Assert.True(bot.aiPowerConsumptionComponent.power < 0f);
			GameStart.RunFrames(1);
			// A step from below zero lands exactly on 0, not on the negative value plus a refill
			// of 3.
			Assert.Equal(0f, bot.aiPowerConsumptionComponent.power);
			battle.End();
		}

		[Fact]
		public void AHitOnARemoteHardPointSpawnsAnImpactAndSendsTheShotsValueOnceReady()
		{
			BattleStart battle = new BattleStart();
			WeaponComponentImplementor gun = RailGun(battle.Bot);
			int id = gun.gameObject.GetInstanceID();
			List<string> events = new List<string>();
			// The dispatchers record whether the hard point they are given is this gun.
			gun.GetDamageDispatcher().subscribers += hardPoint => events.Add("damage" + (hardPoint == id));
			gun.GetSoundDispatcher().subscribers += hardPoint => events.Add("sound" + (hardPoint == id));
			List<float> values = new List<float>();
			new Observer<float>(battle.Get<FireDispatcher>()).AddAction((ref float value) => values.Add(value));

			// The bot is moved before the shot, so the impact has to use its current transform.
			battle.Bot.machine.transform.position += new Vector3(0f, 0f, 5f);
			Fire(battle, Shot(Player, Hit(Bot, 1, 2, 1, 10)));
			Transform impact = gun.GetComponentsInChildren<Transform>().Single(child => child.gameObject.name == "WeaponImpact");
			// The top of the hard point's cell where the bot now stands, moved along the normal.
			Assert.Equal(new Vector3(11f, 4f, 6f), impact.position);
			Assert.Equal(new[] { "damageTrue", "soundTrue" }, events);
			// A rail gun hit sends 1.
			Assert.Equal(new[] { 1f }, values);

			gun.category = ItemCategory.Chaingun;
			Fire(battle, Shot(Player, Hit(Bot, 1, 2, 1, 10)));
			gun.hitReady = false;
			Fire(battle, Shot(Player, Hit(Bot, 1, 2, 1, 10)));
			// A Chaingun hit sends 0, and with hitReady false nothing is sent.
			Assert.Equal(new[] { 1f, 0f }, values);
			// Damage and sound still fire for all three shots.
			Assert.Equal(6, events.Count);

			// A hit on the local player's own hard point is left to the local simulation.
			Fire(battle, Shot(Bot, Hit(Player, 1, 2, 1, 10)));
			Assert.DoesNotContain(RailGun(battle.Local).GetComponentsInChildren<Transform>(), child => child.gameObject.name == "WeaponImpact");
			battle.End();
		}

		[Fact]
		public void TheServerHearsOfALockOnEachTimeThePlayerStartsHittingTargets()
		{
			BattleStart battle = new BattleStart();
			Fire(battle, Shot(Player, Hit(Bot, 1, 1, 1, 1)));
			Fire(battle, Shot(Player, Hit(Bot, 1, 1, 1, 1)));
			// Consecutive hitting shots give one lock-on; only the start of hitting reports one.
			Assert.Single(battle.Root.Server.LockOns);
			Assert.Equal(ItemCategory.RailGun, battle.Root.Server.LockOns[0].Category);
			Assert.Equal(Player, battle.Root.Server.LockOns[0].Slot);

			// A shot with no hits ends the run, so the next hit starts a new lock-on.
			Fire(battle, Shot(Player));
			// The lock-on names the weapon of the shot that starts hitting.
			ItemDropState plasma = Shot(Player, Hit(Bot, 1, 1, 1, 1));
			// Position, direction and entries are kept and only the weapon is swapped.
			plasma.Initialize(Player, plasma.Position, plasma.Direction, new ActivableItemDescriptor(ItemCategory.PlasmaCannon, ItemSize.Small), plasma.Entries, 0.25f);
			Fire(battle, plasma);
			// The bot's lock-ons are not the local player's.
			Fire(battle, Shot(Bot, Hit(Player, 1, 1, 1, 1)));
			Assert.Equal(2, battle.Root.Server.LockOns.Count);
			Assert.Equal(ItemCategory.PlasmaCannon, battle.Root.Server.LockOns[1].Category);
			battle.End();
		}

		[Fact]
		public void DamageTakenByTheLocalPlayerIsReportedAndItsShooterTargetedUntilRemoved()
		{
			BattleStart battle = new BattleStart();
			TargetingState targeting = battle.Get<TargetingState>();
			Fire(battle, Shot(Bot, Hit(Player, 0, 1, 0, 30), Hit(Player, 1, 1, 0, 5)));
			DamageRequest report = battle.Root.Server.DamageReports.Single();
			// Both hits of one shot add into a single report: 30 + 5 = 35.
			Assert.Equal(new[] { Bot, Player, 35 }, new[] { report.ShooterId, report.TargetId, (int)report.Damage });
			Assert.Equal(OwnerReference.Local, report.Source);
			// Taking damage targets the shooter.
			Assert.Equal(Bot, targeting.TargetId);
			// A hit that destroys a wheel reports its damage too.
			Fire(battle, Shot(Bot, Hit(Player, 0, 0, 0, 150)));
			Assert.Equal(150, (int)battle.Root.Server.DamageReports[1].Damage);

			// Damage the local player deals reports nothing.
			Fire(battle, Shot(Player, Hit(Bot, 0, 1, 1, 30)));
			Assert.Equal(2, battle.Root.Server.DamageReports.Count);

			// The wrecked bot leaves the battle as it respawns.
			Fire(battle, Wreck(Player, battle.Bot));
			// The wreck takes two frames to clear the target to -1.
			GameStart.RunFrames(2);
			Assert.Equal(-1, targeting.TargetId);

			Fire(battle, Shot(Bot, Hit(Player, 0, 1, 0, 1)));
			// Removing an unrelated id leaves the target in place.
			battle.Get<EntityChangeNotifier>().RaiseRemoved(99);
			Assert.Equal(Bot, targeting.TargetId);
			battle.Get<EntityChangeNotifier>().RaiseRemoved(Bot);
			Assert.Equal(-1, targeting.TargetId);
			battle.End();
		}

		[Fact]
		public void TheActiveWeaponsRailMarksWhereItsAimMeetsASurfaceAndFadesOtherPlayersRails()
		{
			BattleStart battle = new BattleStart();
			WeaponSlot slot = battle.Local.weaponSlots.Single();
			Assert.Equal(401, slot.ItemId);
			Assert.Equal(8, slot.Magazine);
			GameObject wall = new GameObject("Wall");
			wall.transform.position = new Vector3(0f, 0f, 7.1f);
			// The wall is 1 deep, so its near face is at 7.1 - 0.5 = 6.6, where the rail mark
			// lands.
			wall.AddComponent<BoxCollider>().size = new Vector3(50f, 50f, 1f);
			GameStart.RunFrames(1);

			GameObject own = GameObject.Find("OwnRail");
			// The muzzle is 5 units before the wall.
			Assert.Equal(new Vector3(1f, 2.5f, 6.6f), own.transform.position);
			slot.SetActive(false);
			// Deactivating the slot hides the player's own rail.
			Assert.False(own.activeSelf);

			// The bot's rail is switched on as the player's is. A fade distance of 10: 5 away gives
			// 5 / 20 - 1.
			GameObject enemy = GameObject.Find("EnemyRail");
			Assert.Equal(-0.75f, enemy.GetComponentInChildren<Renderer>().material.mainTextureOffset.y, 4);
			wall.transform.position = new Vector3(0f, 0f, 30f);
			GameStart.RunFrames(1);
			Assert.Equal(0f, GameObject.Find("EnemyRail").GetComponentInChildren<Renderer>().material.mainTextureOffset.y);
			UnityEngine.Object.Destroy(wall);
			GameStart.RunFrames(1);
			// Destroying the wall removes the enemy rail marker.
			Assert.Null(GameObject.Find("EnemyRail"));
			battle.End();
			GameStart.RunFrames(1);
			// The markers go with their battle.
			Assert.True(own == null && enemy == null);
		}

		[Fact]
		public void EachCubesDescriptorHolderBuildsItsEntityAndTheBattleItsPlayersAndBots()
		{
			BattleStart battle = new BattleStart();
			Svelto.ECS.IEngineNodeDB nodes = battle.Root.Nodes;
			Assert.Equal(2, nodes.QueryNodes<DescriptorNodeHit>().Count);
			Assert.Equal(2, nodes.QueryNodes<RailNode>().Count);
			Assert.IsType<TargetTrackingComponent>(nodes.QueryNodes<DescriptorNodes>()[0]._targetTrackingComponent);
			// Module, power and teleport modules; the shield and EMP modules.
			Assert.Equal(3, nodes.QueryNodes<WeaponNode2>().Count);
			Assert.Equal(1, nodes.QueryNodes<IShieldWeaponWeaponDataComponentsNode>().Count);
			Assert.Equal(1, nodes.QueryNodes<ShipDataNode>().Count);
			Assert.Equal(1, nodes.QueryNodes<BulletNode>().Count);
			Assert.Equal(1, nodes.QueryNodes<PlayerTargetNode>().Count);
			IPlayerTargetGameObjectComponent target = nodes.QueryNodes<PlayerTargetNode>()[0].playerTargetGameObjectComponent;
			// The target's team is 0 and its machine id equals its player id.
			Assert.Equal(new[] { Player, 0, Player }, new[] { target.playerId, target.teamId, target.machineId });
			Assert.Equal(1.5f, target.horizontalRadius);
			Assert.Equal(Bot, BotPower(battle).aiBotIdData.playerId);
			battle.End();
		}

		[Fact]
		public void APingIsMarkedOnTheMinimapWhereItLiesWithinTheMapBounds()
		{
			BattleStart battle = new BattleStart();
			MinimapContainer minimap = battle.Get<MinimapContainer>();
			minimap.GetComponent<MinimapView>().unscaledHalfMapSize = 100f;
			GameObject pinged = new GameObject("pinged");
			pinged.transform.position = new Vector3(0f, 0f, 250f);
			battle.Get<PingEventDispatcher>().Dispatch(pinged, default(PingType), Player);

			Transform marker = minimap.GetComponentsInChildren<Transform>().Single(child => child.gameObject.name == "PingIndicator");
			// The ground spans -500..500: x 0 is half way, -100 with half size 100; z 250 is 0.75: 150.
			Assert.Equal(new Vector3(-100f, 150f, 0f), marker.localPosition);
			battle.End();
		}

		[Fact]
		public void PoolsHideWhatTheyTakeBackAndParticlesSpawnAsNamedCopies()
		{
			BattleStart battle = new BattleStart();
			EmpTargetingLocatorMonoBehaviour locator = new GameObject("locator").AddComponent<EmpTargetingLocatorMonoBehaviour>();
			CrackDecalProjectorAutoRecycleBehaviour decal = new GameObject("decal").AddComponent<CrackDecalProjectorAutoRecycleBehaviour>();
			battle.Get<EmpTargetingLocatorPool>().Recycle(locator, 3);
			battle.Get<CrackDecalPool>().Recycle(decal, "decals");
			// Recycle deactivates what it takes back.
			Assert.False(locator.gameObject.activeSelf);
			Assert.False(decal.gameObject.activeSelf);

			GameObject prefab = new GameObject("Sparks");
			prefab.AddComponent<ParticleSystem>();
			ParticleSystem sparks = battle.Get<ParticleSystemPool>().Spawn(prefab);
			Assert.NotSame(prefab, sparks.gameObject);
			// The name must not carry Instantiate's "(Clone)" suffix.
			Assert.Equal("Sparks", sparks.gameObject.name);
			battle.End();
		}

		[Fact]
		public void ATrackerHearsWhenItsShooterStartsAndStopsHittingBetweenBatches()
		{
			BattlePlayers players = new BattlePlayers();
			players.AddPlayer(1, 1, 0, true);
			players.AddPlayer(2, 2, 1, false);
			// Player 1 is on team 0 and player 2 on team 1. The tracker is for shooter 1 at time
			// 1250 ms.
			TargetTracker tracker = new TargetTracker(players, 1, Vector3.one, 1250f);
			List<string> heard = new List<string>();
			tracker.OnTargetAcquired = shooter => heard.Add("acquired" + shooter);
			tracker.OnTargetLost = shooter => heard.Add("lost" + shooter);
			tracker.OnTargetsUpdated = (shooter, hit, rewind) => heard.Add(hit.Count + "@" + rewind);

			tracker.RegisterTarget(2);
			tracker.Evaluate(0.1f);
			tracker.RegisterTarget(2);
			tracker.Evaluate(0.2f);
			tracker.Evaluate(0.3f);
			// Hitting itself scores nothing: it starts missing, and a mixed batch is not reported.
			tracker.RegisterTarget(1);
			tracker.Evaluate(0.4f);
			tracker.RegisterTarget(2);
			tracker.RegisterTarget(1);
			tracker.Evaluate(0.5f);
			// Misses stop while hits go on: acquired again; misses start among hits: lost.
			tracker.RegisterTarget(2);
			tracker.Evaluate(0.6f);
			tracker.RegisterTarget(2);
			tracker.RegisterTarget(1);
			tracker.Evaluate(0.7f);

			// A batch with hits but no misses reports its count at the rewind time. Acquired and
			// lost are raised only on a change.
			Assert.Equal(new[] { "acquired1", "1@0.1", "1@0.2", "lost1", "0@0.3", "0@0.4", "acquired1", "1@0.6", "lost1" }, heard);
			Assert.Equal(1250f, tracker.GetCurrentTimeMs());
			Assert.Equal(Vector3.one, tracker.GetPosition());
		}

		[Fact]
		public void TheRegistryMapsIdsAndObjectsBothWaysPerTargetType()
		{
			TargetObjectRegistry registry = new TargetObjectRegistry();
			GameObject first = new GameObject("first");
			GameObject second = new GameObject("second");
			registry.Register(TargetType.Player, 4, first);
			Assert.True(registry.ContainsId(TargetType.Player, 4));
			Assert.False(registry.ContainsGameObject(TargetType.TeamBase, first));
			// Registering id 4 again replaces the object in both directions.
			registry.Register(TargetType.Player, 4, second);

			Assert.Same(second, registry.GetGameObject(TargetType.Player, 4));
			Assert.False(registry.HasGameObject(TargetType.Player, first));
			Assert.Equal(4, registry.GetId(TargetType.Player, second));
			registry.Unregister(TargetType.Player, 4);
			Assert.False(registry.ContainsGameObject(TargetType.Player, second));
			// Unregistering under a type with no entries throws rather than being ignored.
			Assert.Throws<KeyNotFoundException>(() => registry.Unregister(TargetType.FusionTower, 4));
			Assert.True(default(TargetTypeComparer).Equals(TargetType.TeamBase, TargetType.TeamBase));
		}

		[Fact]
		public void AShotsHitsGoAsRunsOfOneTargetAndComeBackWhole()
		{
			List<ChunkInfo> hits = new List<ChunkInfo> { Hit(3, 1, 2, 3, 7), Hit(3, 4, 5, 6, 8), Hit(5, 0, 0, 1, 9) };
			hits[1] = new ChunkInfo { Id = 3, Position = new Byte3(4, 5, 6), Size = 8, IsLoaded = true };
			ItemDropState shot = new ItemDropState();
			shot.Initialize(7, new Vector3(100.5f, -3f, 20f), new Vector3(0f, 0.6f, 0.8f), new ActivableItemDescriptor(ItemCategory.Seeker, ItemSize.Large), hits, 1.5f);
			// Hits are grouped into runs by consecutive target id, so 3, 3, 5 gives two runs.
			byte[] bytes = shot.Serialize();
			// Slot, category, size, six packed floats, 2 runs of (id, count) and 3 hits, elapsed.
			Assert.Equal(1 + 8 + 12 + 1 + 2 * 3 + 3 * 8 + 4, bytes.Length);

			ItemDropState back = new ItemDropState(bytes);
			Assert.Equal(7, back.Slot);
			Assert.Equal(ItemCategory.Seeker, back.Descriptor.itemCategory);
			// Positions are packed, so they are compared to one decimal place.
			Assert.Equal(100.5f, back.Position.x, 1);
			Assert.Equal(0.6f, back.Direction.y, 2);
			Assert.Equal(1.5f, back.GetElapsed());
			Assert.Equal(hits, back.Entries);
			// Twenty bytes end partway through the hits.
			Assert.Throws<EndOfStreamException>(() => new ItemDropState(bytes.Take(20).ToArray()));
		}

		[Fact]
		public void ItemSnapshotsKeepNineBytesAndAShortOneFailsPartWay()
		{
			ItemSnapshot snapshot = new ItemSnapshot(new ItemSnapshot(300, 2, 5, new Byte3(1, 2, 3), ItemCategory.Aeroflak).Serialize());
			// Level is kept in one byte: 300 mod 256 = 44.
			Assert.Equal(new[] { 44, 2, 5, 2, (int)ItemCategory.Aeroflak }, new[] { snapshot.Level, snapshot.Tier, snapshot.Slot, snapshot.Tint.y, (int)snapshot.Category });

			byte[] shortBuffer = { 9, 8, 7, 6 };
			Assert.Throws<EndOfStreamException>(() => snapshot.Deserialize(shortBuffer));
			// Deserialize writes fields as it reads them, so Level is already 9 while Category
			// keeps its old value.
			Assert.Equal(9, snapshot.Level);
			Assert.Equal(ItemCategory.Aeroflak, snapshot.Category);
		}

		[Fact]
		public void WeaponFireMessagesPackOriginDirectionAndLockOnBits()
		{
			WeaponFireMessage message = new WeaponFireMessage();
			message.Configure(12, new ActivableItemDescriptor(ItemCategory.Ion, ItemSize.Mega), new Vector3(1.5f, -2.25f, 3f), new Vector3(0f, 0.5f, -1f), true, false, 150f, TargetType.FusionTower);
			WeaponFireMessage back = new WeaponFireMessage(message.Serialize());

			Assert.Equal(new Vector3(1.5f, -2.25f, 3f), back.Origin);
			Assert.Equal(new Vector3(0f, 0.5f, -1f), back.Direction);
			Assert.True(back.IsSoftLockOn);
			Assert.False(back.IsHardLockOn);
			Assert.Equal(new object[] { 12, 150f, TargetType.FusionTower, ItemCategory.Ion, ItemSize.Mega }, new object[] { back.PlayerId, back.Range, back.Target, back.Weapon.itemCategory, back.Weapon.itemSize });
			// Origins pack to 1/8192 steps within 4 units.
			Assert.Equal(4096, FloatQuantizer.Compress(0.5f, FloatQuantizer.QuantizationRange.TQ3Q13));
			// 4 units × 8192 steps exceed short.MaxValue, so 10 saturates at it.
			Assert.Equal(short.MaxValue, FloatQuantizer.Compress(10f, FloatQuantizer.QuantizationRange.TQ3Q13));
		}

		[Fact]
		public void RailStateSnapshotsComeBackInNodeOrderWithTheirFlags()
		{
			WeaponStateSnapshot snapshot = new WeaponStateSnapshot();
			FasterList<Vector3> positions = new FasterList<Vector3>();
			positions.Add(new Vector3(1f, 2f, 3f));
			positions.Add(new Vector3(-4f, 5.5f, 6f));
			FasterList<Vector3> directions = new FasterList<Vector3>();
			directions.Add(Vector3.forward);
			directions.Add(Vector3.up);
			FasterList<bool> horizontal = new FasterList<bool>();
			horizontal.Add(true);
			horizontal.Add(false);
			FasterList<bool> primary = new FasterList<bool>();
			primary.Add(true);
			primary.Add(true);
			FasterList<TargetType> targets = new FasterList<TargetType>();
			targets.Add(TargetType.TeamBase);
			targets.Add(TargetType.Player);
			snapshot.Populate(2, 1, new ActivableItemDescriptor(ItemCategory.RailGun, ItemSize.Huge), positions, directions, horizontal, primary, 0.75f, targets);
			byte[] bytes = snapshot.Serialize();
			// Primary and horizontal together give 0b11.
			Assert.Equal(3, bytes[2 + 12]);
			// The second rail is primary only, which gives 1, so primary is bit 0 and horizontal
			// bit 1.
			Assert.Equal(1, bytes[2 + 14 + 12]);

			WeaponStateSnapshot back = new WeaponStateSnapshot(bytes);
			Assert.Equal(new Vector3(1f, 2f, 3f), back.Positions[0]);
			Assert.Equal(new Vector3(-4f, 5.5f, 6f), back.Positions[1]);
			Assert.Equal(Vector3.up, back.Directions[1]);
			Assert.Equal(new[] { true, false }, new[] { back.areHorizontal[0], back.areHorizontal[1] });
			Assert.Equal(TargetType.TeamBase, back.TargetTypes[0]);
			Assert.Equal(0.75f, back.Spread);
			Assert.Equal(ItemSize.Huge, back.weaponDescriptor.itemSize);
		}
	}

	public class ItemSpriteLookupTests
	{
		[Fact]
		public void WeaponSpritesComeFromTheFirstActivableItemOfEachKindAndLaserSpritesAreFixed()
		{
			CubeTypeList cubes = new CubeTypeList();
			cubes.LoadCubeTypes(new Dictionary<uint, CubeTypeData>
			{
				{ 1, new CubeTypeData { cubeType = new CubeTypeID(1), itemDescriptor = new ActivableItemDescriptor(ItemCategory.RailGun, ItemSize.Small), spriteName = "rail" } },
				{ 2, new CubeTypeData { cubeType = new CubeTypeID(2), itemDescriptor = new ActivableItemDescriptor(ItemCategory.RailGun, ItemSize.Small), spriteName = "second" } },
				{ 3, new CubeTypeData { cubeType = new CubeTypeID(3), itemDescriptor = new ActivableItemDescriptor(ItemCategory.LaserCannon, ItemSize.Small), spriteName = "laser" } },
				{ 4, new CubeTypeData { cubeType = new CubeTypeID(4), itemDescriptor = new NonActivatableItemDescriptor(ItemCategory.Seeker, ItemSize.Small), spriteName = "seeker" } }
			});
			ItemSpriteLookup sprites = new ItemSpriteLookup { ItemData = cubes };
			sprites.OnFrameworkInitialized();

			// The first cube of a kind wins, so "rail" is returned, not "second".
			Assert.Equal("rail", sprites.GetSpriteName(ItemUtility.GetItemKey(new ActivableItemDescriptor(ItemCategory.RailGun, ItemSize.Small))));
			Assert.Null(sprites.GetSpriteName(ItemCategory.RailGun, ItemSize.Huge));
			// Laser sprites come from a fixed name, not from the cube's own "laser".
			Assert.Equal("462396514", sprites.GetSpriteName(ItemCategory.LaserCannon, ItemSize.Small));
			// Non-activable items are never registered, so the lookup throws, while an unseen
			// activable size gives null.
			Assert.Throws<KeyNotFoundException>(() => sprites.GetSpriteName(ItemCategory.Seeker, ItemSize.Small));
		}
	}
}
