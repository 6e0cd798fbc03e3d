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
	public class BattleTests
	{
		const int Player = 1;
		const int Bot = 2;


		/// <summary>
		/// A shot on the local player's body cubes through the battle server, the damage spread over
		/// them 99 at a time, so that none goes.
		/// </summary>
		static void HitLocal(BattleStart battle, int shooter, int damage)
		{
			// Damage 240 gives (240 + 98) / 99 = 3 hits of 99, 99 and 42, with cube % 3 = 0, 1, 2
			// and cube / 3 = 0. Damage 0 sends a shot with no hits.
			battle.Send(NetworkEvent.FireWeapon, Shot(shooter, Enumerable.Range(0, (damage + 98) / 99).Select(cube => Hit(Player, (byte)(cube % 3), 1, (byte)(cube / 3), Math.Min(99, damage - cube * 99))).ToArray()));
		}

		[Fact]
		public void AWreckedBotIsRelocatedBroadcastScoredAndRespawnedByTheBattleServer()
		{
			BattleStart battle = new BattleStart();
			TargetDestroyedData? broadcast = null;
			new Observer<TargetDestroyedData>(battle.Get<DestructionBroadcaster>()).AddAction((ref TargetDestroyedData destroyed) => broadcast = destroyed);
			battle.Send(NetworkEvent.FireWeapon, Shot(Player, Hit(Bot, 1, 1, 1, 10)));
			battle.Get<INetworkCommandSender>().SendNetworkCommand(NetworkEvent.FireWeapon, Wreck(Player, battle.Bot));
			// Three frames let the wreck, broadcast and scoring settle before the checks.
			GameStart.RunFrames(3);

			Assert.Equal(1, battle.Root.Server.Kills[Player]);
			Assert.Equal(Bot, broadcast.Value.TargetId);
			Assert.Equal(Player, battle.Get<TargetRegistry>().GetOwnerId(TargetType.Player, Bot));
			Assert.Equal("1", GameObject.Find("OwnKills").GetComponent<UILabel>().text);
			// Each cube hit, by type, goes for a bonus as the bot is wrecked, not five seconds later.
			Assert.Equal(new Dictionary<uint, uint> { { 1, 4 }, { 2, 4 }, { 7, 1 }, { 12, 1 } }, battle.Root.Server.DestroyedCubesBonuses.Single()[Player]);
			// The debris of the chunk damaged before, flying from the wreck.
			Assert.NotNull(GameObject.Find("CubeDebris"));
			Assert.False(battle.Bot.machine.activeSelf);

			// Five frames in all since the wreck bring the bot back.
			GameStart.RunFrames(2);
			Assert.True(battle.Bot.machine.activeSelf);
			Assert.True(battle.Get<EntityValidator>().IsAlive(TargetType.Player, Bot));
			// Spawn positions come in 1/16 steps.
			Assert.True(Vector3.Distance(new Vector3(10f, 0.5f, 0f), battle.Bot.machine.transform.position) < 0.01f);
			UnityEngine.Object.Destroy(GameObject.Find("CubeDebris"));
			// Nor do the wreck's cubes go again.
			GameStart.RunFrames(300);
			Assert.Single(battle.Root.Server.DestroyedCubesBonuses);

			// The respawned bot has all its cubes again, and wrecking it again scores again.
			battle.Send(NetworkEvent.FireWeapon, Wreck(Player, battle.Bot), 5);
			Assert.Equal(2, battle.Root.Server.Kills[Player]);
			Assert.Equal("2", GameObject.Find("OwnKills").GetComponent<UILabel>().text);
			Assert.Equal(9, battle.Bot.grid.GetCubeCount());
			battle.End();
		}

		[Fact]
		public void ShootersOverATenthOfTheLocalPlayersHealthEarnAnAssistAndItsKillerABonus()
		{
			BattleStart battle = new BattleStart();
			// 240 of the player's 2320 is over a tenth; the killer itself gets no assist.
			HitLocal(battle, Bot, 240);
			battle.Send(NetworkEvent.FireWeapon, Wreck(Player, battle.Local));

			// The bot's shots from HitLocal are recorded as AIProjectile (see the heal test), so
			// they are dropped to leave only the kill records.
			SpawnRecord[] records = battle.Get<SpawnRecords>().GetRecords().Where(record => record.Source != OwnerReference.AIProjectile).ToArray();
			Assert.Equal(new[] { Bot, Player }, records.Select(record => record.X));
			Assert.Equal(OwnerReference.EnergyPackM, records[0].Source);
			Assert.Equal(new[] { Bot }, battle.Root.Server.AssistBonuses.Single());
			Assert.Equal(new[] { Player }, battle.Root.Server.KillBonuses);
			Assert.False(battle.Get<EntityValidator>().IsAlive(TargetType.Player, Player));
			battle.End();
		}

		[Fact]
		public void AKillWithNoOneElseOverATenthEarnsNoAssist()
		{
			BattleStart battle = new BattleStart();
			// 232 is exactly a tenth of 2320, which is not over it. The bot is also the killer.
			HitLocal(battle, Bot, 232);
			battle.Send(NetworkEvent.FireWeapon, Wreck(Bot, battle.Local));

			Assert.Empty(battle.Root.Server.AssistBonuses);
			Assert.Equal(new[] { Bot }, battle.Root.Server.KillBonuses);
			battle.End();
		}

		[Fact]
		public void DamageOnABotFromAnyoneButItsOwnVictimEarnsTheProtectBonus()
		{
			BattleStart battle = new BattleStart();
			// The bot hits the local player, who hits back: no protect bonus for the victim.
			battle.Send(NetworkEvent.FireWeapon, Shot(Bot, Hit(Player, 0, 1, 0, 10)));
			battle.Send(NetworkEvent.FireWeapon, Shot(Player, Hit(Bot, 1, 1, 1, 10)));
			// Once the bot has hit someone else, the local player's damage counts.
			EntityChange attack = new EntityChange { TargetType = TargetType.Player, ShooterId = Bot, TargetId = 9, DamagedChunks = new FasterList<ChunkDamageInfo>() };
			battle.Get<EntityChangeNotifier>().DispatchEntityChange(ref attack);
			battle.Send(NetworkEvent.FireWeapon, Shot(Player, Hit(Bot, 1, 1, 1, 10), Hit(Bot, 0, 1, 1, 10)));
			Assert.Empty(battle.Root.Server.ProtectTeamMateBonuses);
			// Five seconds after the first damage the batch goes out.
			GameStart.RunFrames(300);
			Assert.Equal(2u, battle.Root.Server.ProtectTeamMateBonuses.Single()[Player][1]);
			battle.End();
		}

		[Fact]
		public void CubesDamagedOnABotAndCubesDestroyedAreSentForBonusesOnceAndComeBackAsStats()
		{
			BattleStart battle = new BattleStart();
			battle.Send(NetworkEvent.FireWeapon, Shot(Player, Hit(Bot, 1, 1, 1, 1000), Hit(Bot, 0, 2, 1, 1000)));
			// 290 frames is about 4.83 s, still under the 5 s batch delay.
			GameStart.RunFrames(290);
			Assert.Empty(battle.Root.Server.DestroyedCubesBonuses);
			// 305 frames in all is about 5.08 s, past the delay.
			GameStart.RunFrames(15);
			// A body cube (value 10) and a module (15), in one batch five seconds after the first.
			Assert.Equal(new Dictionary<uint, uint> { { 1, 1 }, { 12, 1 } }, battle.Root.Server.DestroyedCubesBonuses.Single()[Player]);
			// 25 is the body cube's 10 plus the module's 15.
			Assert.Equal(25, battle.Get<StatRecorder>().GetStat(Player, InGameStatId.DestroyedCubes));

			// A cube only damaged goes too.
			battle.Send(NetworkEvent.FireWeapon, Shot(Player, Hit(Bot, 2, 1, 1, 10)));
			GameStart.RunFrames(305);
			Assert.Equal(2, battle.Root.Server.DestroyedCubesBonuses.Count);
			// 35 adds the only-damaged body cube's 10 to the earlier 25.
			Assert.Equal(35, battle.Get<StatRecorder>().GetStat(Player, InGameStatId.DestroyedCubes));

			// The cubes the bot destroys on the player go too, once.
			battle.Send(NetworkEvent.FireWeapon, Shot(Bot, Hit(Player, 0, 1, 0, 1000)));
			GameStart.RunFrames(305);
			// The first two batches came from the player's shots, so the bot's batch is the third.
			Assert.Equal(new Dictionary<uint, uint> { { 1, 1 } }, battle.Root.Server.DestroyedCubesBonuses.Skip(2).Single()[Bot]);
			battle.End();
		}

		[Fact]
		public void AgainstARemotePlayerDestroyedCubesGoForTheirBonusAfterFiveSecondsOrOnATickerEventOrAWorldSwitch()
		{
			BattleStart battle = AgainstAPlayer();
			battle.Send(NetworkEvent.FireWeapon, Shot(Player, Hit(Bot, 1, 1, 1, 1000), Hit(Bot, 0, 2, 1, 10)));
			GameStart.RunFrames(290);
			Assert.Empty(battle.Root.Server.DestroyedCubesBonuses);
			GameStart.RunFrames(15);
			// Only the 1000-damage hit destroys a cube. The 10-damage hit leaves its cube standing
			// and earns nothing against a remote player.
			Assert.Equal(new Dictionary<uint, uint> { { 1, 1 } }, battle.Root.Server.DestroyedCubesBonuses.Single()[Player]);
			// Only the destroyed body cube's value of 10 counts.
			Assert.Equal(10, battle.Get<StatRecorder>().GetStat(Player, InGameStatId.DestroyedCubes));

			battle.Send(NetworkEvent.FireWeapon, Shot(Player, Hit(Bot, 0, 1, 1, 1000)));
			// The ticker event sends the pending batch without waiting the 5 s.
			battle.Get<ActionChannel>().Broadcast();
			GameStart.RunFrames(3);
			Assert.Equal(2, battle.Root.Server.DestroyedCubesBonuses.Count);

			// A world switch sends what is pending; an empty batch sends nothing.
			battle.Send(NetworkEvent.FireWeapon, Shot(Player, Hit(Bot, 2, 1, 1, 1000)));
			((WorldSwitchController)battle.Get<IWorldSwitchController>()).SwitchWorld(default(WorldSwitchMode));
			battle.Get<ActionChannel>().Broadcast();
			GameStart.RunFrames(3);
			Assert.Equal(3, battle.Root.Server.DestroyedCubesBonuses.Count);
			battle.End();
		}

		[Fact]
		public void ThePlayerSurrendersByOpeningAVoteThatItsTeamPasses()
		{
			BattleStart battle = new BattleStart();
			battle.Get<CommandFactory>().Build<SubmitVoteCommand>().Inject(true).Execute();
			GameStart.RunFrames(3);
			SurrenderVoteView view = GameObject.Find("SurrenderVote").GetComponent<SurrenderVoteView>();

			Assert.Equal(0, battle.Root.Server.SurrenderedTeam);
			Assert.True(view.playerInitiated);
			Assert.Equal("1/1", view.votesLabel.text);
			Assert.Equal(new[] { "462341245", "462341196" }, Fabric.EventManager.Instance.posted);
			// The surrendered player is out of the battle.
			Assert.False(battle.Local.machine.activeSelf);
			Assert.False(battle.Get<EntityValidator>().IsAlive(TargetType.Player, Player));
			GameStart.RunFrames(125);
			Assert.Null(GameObject.Find("SurrenderVote"));
			Assert.Equal("462341161", Fabric.EventManager.Instance.posted.Last());
			battle.End();
		}

		[Fact]
		public void AVoteFailsOnANoKeyOrWhenItsTimeRunsOut()
		{
			BattleStart battle = new BattleStart();
			battle.Root.Server.StartSurrenderVote(0, 99);
			GameStart.RunFrames(2);
			SurrenderVoteView view = GameObject.Find("SurrenderVote").GetComponent<SurrenderVoteView>();
			// The window counts down the 20 s minimum vote time.
			Assert.Equal("20", view.timerLabel.text);
			// Axis 20 is held for one frame and then released, so the vote gets one press.
			BattleStart.Input.SetAxis(20, 1f);
			GameStart.RunFrames(1);
			BattleStart.Input.SetAxis(20, 0f);
			GameStart.RunFrames(3);

			Assert.True(view.playerVoted);
			Assert.Equal("0/1", view.votesLabel.text);
			Assert.Equal(-1, battle.Root.Server.SurrenderedTeam);
			Assert.True(battle.Local.machine.activeSelf);

			battle.Root.Server.StartSurrenderVote(0, 99);
			GameStart.RunFrames(3);
			// Past the 20 s minimum vote time without a key, the player votes no.
			battle.Get<SurrenderVotePresenter>().Tick(21f);
			GameStart.RunFrames(3);
			Assert.Equal(-1, battle.Root.Server.SurrenderedTeam);
			Assert.Equal(new[] { "462341245", "462341204", "462341245", "462341204" }, Fabric.EventManager.Instance.posted);
			battle.End();
		}

		[Fact]
		public void ACapturedTowerTurnsToItsNewTeamAndIsRebuiltEvenWhenItsTeamTakesItAgain()
		{
			BattleStart battle = new BattleStart();
			GameObject tower = GameObject.Find("FusionTower5");
			CubeEventSource cubes = battle.Get<DisconnectInfo>().GetCubeEvents(TargetType.FusionTower, 0);
			cubes.AddDamagedChunk(cubes.GetCubeBlock(new Byte3(0, 1, 0)).GetCubeData());
			TargetEvent published = default(TargetEvent);
			battle.Get<MessageBus>().AddHealthUpdatedListener(targetEvent => published = targetEvent);
			Assert.True(tower.GetComponentInChildren<Collider>().enabled);

			battle.Send(NetworkEvent.CaptureTower, new TowerRequest(5, 0));
			Assert.False(tower.GetComponentInChildren<Collider>().enabled);
			Assert.True(tower.GetComponent<FusionTowerEffect>().allied);
			Assert.True(battle.Get<TowerPresentation>().IsShownAsAlly(5));
			Assert.True(published.IsAllyTeam);
			Assert.Equal("1", GameObject.Find("OwnTeamBase").GetComponent<UILabel>().text);
			GameStart.RunFrames(2);
			Assert.Empty(cubes.GetDamagedChunks());
			Assert.False(battle.Get<EntityValidator>().IsAlive(TargetType.FusionTower, 0));
			Assert.Equal(new[] { "FusionTowerRebuild" }, Fabric.EventManager.Instance.posted);

			// Retaking the tower must disable its collider again and raise the count, even though
			// its team already held it.
			battle.Send(NetworkEvent.CaptureTower, new TowerRequest(5, 0), 5);
			Assert.False(tower.GetComponentInChildren<Collider>().enabled);
			Assert.Equal("2", GameObject.Find("OwnTeamBase").GetComponent<UILabel>().text);
			// A second event is posted because the tower is rebuilt again.
			Assert.Equal(2, Fabric.EventManager.Instance.posted.Count);
			battle.End();
		}

		[Fact]
		public void TheSpawnerAssemblesTheLocalMachineAndItsHeadlightTogglesOncePerPress()
		{
			BattleStart battle = new BattleStart();
			GameObject machine = battle.Local.machine;
			Assert.Same(machine.GetComponent<Rigidbody>(), machine.GetComponent<LocalPlayerRigidbody>().rb);
			Assert.NotNull(machine.GetComponent<PlayerWeaponRaycast>());
			Assert.NotNull(machine.GetComponent<LocallyControlTeleportAway>());
			Assert.Equal("462402507", machine.tag);
			Assert.Equal(LocalPlayerSetup.LocalPlayerLayer, machine.GetComponentInChildren<MachineCenter>().gameObject.layer);

			GameObject light = machine.GetComponentInChildren<HeadLightSwitch>().lightObject;
			Assert.True(light.activeSelf);
			BattleStart.Input.SetAxis(MachineInputWrapper.LIGHT_INPUT_INDEX, 1f);
			// A key held for three frames toggles the light only once.
			GameStart.RunFrames(3);
			Assert.False(light.activeSelf);
			BattleStart.Input.SetAxis(MachineInputWrapper.LIGHT_INPUT_INDEX, 0f);
			GameStart.RunFrames(1);
			BattleStart.Input.SetAxis(MachineInputWrapper.LIGHT_INPUT_INDEX, 1f);
			GameStart.RunFrames(1);
			BattleStart.Input.SetAxis(MachineInputWrapper.LIGHT_INPUT_INDEX, 0f);
			// After a release, one more press turns the light back on.
			Assert.True(light.activeSelf);
			// A remote machine's light follows its input's flag, which the bot leaves off.
			Assert.False(battle.Bot.machine.GetComponentInChildren<HeadLightSwitch>().lightObject.activeSelf);
			// The respawned machine's light still answers its key.
			battle.Send(NetworkEvent.FireWeapon, Wreck(Bot, battle.Local), 5);
			// The local machine object is reused on respawn, so the same light object is checked.
			Assert.True(machine.activeSelf);
			BattleStart.Input.SetAxis(MachineInputWrapper.LIGHT_INPUT_INDEX, 1f);
			GameStart.RunFrames(3);
			BattleStart.Input.SetAxis(MachineInputWrapper.LIGHT_INPUT_INDEX, 0f);
			Assert.False(light.activeSelf);

			// Listeners hear of a spawn in order: spawned, then its raycast, then complete.
			PlayerSpawner spawner = battle.Get<PlayerSpawner>();
			string heard = "";
			spawner.AddSpawnedListener(player => heard += "spawned ");
			spawner.AddRaycastListener(raycast => heard += "raycast ");
			spawner.AddSpawnCompleteListener((root, spawn, flag) => heard += root.name);
			GameObject other = new GameObject("other");
			spawner.SpawnPlayer(new SpawnedPlayer(other.AddComponent<Rigidbody>()), new SpawnLocation(new SpawningPoint()), true);
			Assert.Equal("spawned raycast 462363200", heard);
			UnityEngine.Object.Destroy(other);
			battle.End();
		}

		[Fact]
		public void TheCpuGaugeShowsPowerAndLoadAgainstTheHardLimitAndPreviewsTheSelectedCube()
		{
			BattleStart battle = new BattleStart();
			GameStart.RunFrames(40);
			Mothership.GUI.HUDCPUPowerGauge gauge = GameObject.Find("CpuGauge").GetComponent<Mothership.GUI.HUDCPUPowerGauge>();
			// Tier limit 60 and top limit 200; 37 weight of cubes.
			Assert.Equal(0.3f, gauge.cpuPowerSlider.value, 4);
			Assert.Equal(0.185f, gauge.CpuLoadSliderValue, 4);
			Assert.Equal("462381453/462381453", gauge.cpuPowerLabel.text);
			// Forty frames with no change redraw the slider only once.
			Assert.Equal(1, gauge.cpuPowerSlider.redraws);

			battle.Get<ICubeTypeSelector>().SetCubeType(new CubeTypeID(6));
			GameStart.RunFrames(40);
			// (37 + 4) / 200 = 0.205, so cube type 6 adds 4.
			Assert.Equal(0.205f, gauge.AddCpuPowerSliderValue, 4);
			battle.Get<MirrorModeState>().SetDoubled(true);
			GameStart.RunFrames(40);
			// Mirror mode places the cube twice: (37 + 8) / 200 = 0.225.
			Assert.Equal(0.225f, gauge.AddCpuPowerSliderValue, 4);
			battle.Get<BuildModeSelection>().SetMode(BuildModeSelection.BuildMode.Paint);
			GameStart.RunFrames(40);
			// Paint mode places no cube, so the preview falls back to the load of 37 / 200.
			Assert.Equal(0.185f, gauge.AddCpuPowerSliderValue, 4);
			Assert.Equal(Color.white, gauge.addCpuArrow.color);
			battle.End();
		}

		[Fact]
		public void TheStatsViewsShowTheKillLimitAndHideWithTheHud()
		{
			BattleStart battle = new BattleStart();
			Assert.Equal("3", GameObject.Find("KillLimit").GetComponent<UILabel>().text);
			battle.Get<ScoreBoard>().AddKill(Bot);
			battle.Get<ScoreBoard>().AddKill(Bot);
			// Two of the kill limit of 3 puts the other team one kill from winning.
			Assert.Equal("2", GameObject.Find("OtherKills").GetComponent<UILabel>().text);
			Assert.True(GameObject.Find("NextTeamWins").activeSelf);

			battle.Get<StatsUpdateRegistry>().ApplyStyle(HudStyle.Hidden);
			// Hidden removes only the team base stats. HideAll removes the deathmatch stats too.
			Assert.Null(GameObject.Find("TeamBaseStats"));
			Assert.NotNull(GameObject.Find("TeamDeathmatchStats"));
			battle.Get<StatsUpdateRegistry>().ApplyStyle(HudStyle.HideAll);
			Assert.Null(GameObject.Find("TeamDeathmatchStats"));
			battle.End();
		}

		[Fact]
		public void EveryRobotIsACombatEntityTheLocalOneAPlayerAndTheBotAnAi()
		{
			BattleStart battle = new BattleStart();
			Svelto.ECS.IEngineNodeDB nodes = battle.Root.Nodes;
			Assert.Equal(2, nodes.QueryNodes<MovementNode>().Count);
			Assert.Equal(2, nodes.QueryNodes<SensorNode>().Count);
			Assert.Equal(1, nodes.QueryNodes<PlayerNode>().Count);
			Assert.Equal(1, nodes.QueryNodes<PlayerDataNode>().Count);
			Assert.Equal(battle.Local.machine, nodes.QueryNodes<CombatNode>()[0].Damageable is MachineComponentImplementor machine ? machine.gameObject : null);
			Assert.Equal(1, nodes.QueryNodes<AiBotNode>().Count);
			Assert.Equal(1, nodes.QueryNodes<BotNode>().Count);
			Assert.False(nodes.QueryNodes<BotNode>()[0].Team.itemDescriptor.isActivable);
			Assert.True(battle.Local.grid.GetCubeObject(new Byte3(0, 2, 0)).GetComponent<Simulation.Hardware.Modules.ModuleComponentImplementor>().itemDescriptor.isActivable);
			battle.End();
		}

		[Fact]
		public void AHealedPlayerAndABotsShotsAreKeptByTheServerAndTheBattlesRecord()
		{
			BattleStart battle = new BattleStart();
			battle.Get<CommandFactory>().Build<HealSelfCommand>().Inject(new HealSelfPayload(Player)).Execute();
			battle.Send(NetworkEvent.FireWeapon, Shot(Bot, Hit(Player, 0, 1, 0, 10), Hit(Player, 1, 1, 0, 10)));

			Assert.Equal(new[] { Player }, battle.Root.Server.Heals);
			SpawnRecord[] projectiles = battle.Get<SpawnRecords>().GetRecords().Where(record => record.Source == OwnerReference.AIProjectile).ToArray();
			Assert.Equal(2, projectiles.Length);
			// The first projectile record goes from the bot to the player.
			Assert.Equal(new[] { Bot, Player }, new[] { projectiles[0].X, projectiles[0].Y });

			// Away from the battle server, nothing goes through until connected again.
			INetworkService connection = battle.Get<INetworkService>();
			connection.Disconnect();
			battle.Send(NetworkEvent.FireWeapon, Shot(Player, Hit(Bot, 1, 1, 1, 10)));
			// While disconnected, the shot never reaches the bot, so no chunk is damaged.
			Assert.Empty(battle.Bot.grid.GetDamagedChunks());
			connection.Connect("localhost", Servers.BattleServer.Port, new NetworkConfig());
			// Frames let the reconnect finish before the next shot.
			GameStart.RunFrames(3);
			battle.Send(NetworkEvent.FireWeapon, Shot(Player, Hit(Bot, 1, 1, 1, 10)));
			Assert.Single(battle.Bot.grid.GetDamagedChunks());
			battle.End();
		}

		[Fact]
		public void BattleMessagesRoundTripWithinTheirByteLimits()
		{
			SpawnPlacementMessage placement = new SpawnPlacementMessage(new SpawnPlacementMessage(null, 300, 2, new Vector3(100.5f, 0.5f, -20f), Quaternion.AngleAxis(90f, Vector3.up), "pilot", 7).Serialize());
			// Team index 300 comes back as 300 − 256 = 44, since it is carried in one byte.
			Assert.Equal(new object[] { 44, 2, "pilot", 7 }, new object[] { placement.TeamIndex, placement.MachineIndex, placement.PlayerName, placement.Score });
			Assert.Equal(100.5f, placement.Position.x, 1);
			// Ninety degrees about up gives y = sin 45° ≈ 0.7071.
			Assert.Equal(0.7071f, placement.Rotation.y, 3);
			Assert.Empty(placement.Lookup);

			IdTimeMessage stamp = new IdTimeMessage(new IdTimeMessage(200, 123456u).Serialize());
			Assert.Equal(new object[] { 200, 123456u }, new object[] { stamp.GetId(), stamp.GetTimestamp() });
			// An id of 256 does not fit the byte it is written to.
			Assert.Throws<OverflowException>(() => new IdTimeMessage(256, 1u).Serialize());
			// Three bytes are too few for an id and a timestamp.
			Assert.Throws<EndOfStreamException>(() => new IdTimeMessage(new byte[] { 1, 2, 3 }));

			BytePairPayload pair = new BytePairPayload(new BytePairPayload(-1, 3).Serialize());
			// -1 comes back as 255 from its single byte.
			Assert.Equal(new[] { 255, 3 }, new[] { pair.targetSector, pair.selectedSector });
		}
	}
}
