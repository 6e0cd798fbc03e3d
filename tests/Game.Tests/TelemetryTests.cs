using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using Network.Events;
using OWGameEvents;
using Servers;
using Simulation.Hardware.Weapons;
using Svelto.DataStructures;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
	/// <summary>
	/// Battle telemetry: the game-events session the connector opens for the match, and the events
	/// the reporters send to it. Event names are the tokens the reporters send them under.
	/// </summary>
	public class TelemetryTests : IDisposable
	{
		const string PlayerDamaged = "462367207";
		const string EnemyDamaged = "462367002";
		const string PlayerLowHealth = "462366928";
		const string EnemyLowHealth = "462366751";
		const string CubesLostToPlayer = "462367365";
		const string CubeLossEnded = "462366909";
		const string Proximity = "462367100";
		const string UnitAction = "462367122";
		const string WatchedTargetHit = "462366771";
		const string AllyBaseHit = "462368574";
		const string EnemyBaseHit = "462368579";
		const string AllyBaseHalfHealth = "462368714";
		const string AllyBaseDestroyed = "462368753";
		const string EnemyBaseDestroyed = "462368537";
		const string ContextAction = "462368613";
		const string CubeOpenedByOpponent = "462368627";
		const string CubeOpenedByTeammate = "462368418";
		const string TelemetrySwitch = "462386019";

		public TelemetryTests()
		{
			StandInServer.Start();
		}

		public void Dispose()
		{
			// The switch is turned back on and the server restarted, so a test that turns
			// telemetry off or changes the player leaves nothing behind.
			PlayerPrefs.SetInt(TelemetrySwitch, 1);
			StandInServer.Start();
			GameStart.RunFrames(2);
		}

		/// <summary>
		/// The battle, once the servers' earlier clients are dropped, and once the lobby has
		/// answered the match's players and the session is open.
		/// </summary>
		static BattleStart StartBattle(bool teamBases = false)
		{
			// The mode is set before the battle is built. Two frames let the earlier clients drop,
			// and two more let the lobby answer and the session open.
			StandInServer.Player.TeamBaseMode = teamBases;
			GameStart.RunFrames(2);
			BattleStart battle = new BattleStart();
			GameStart.RunFrames(2);
			return battle;
		}

		static OwGameEventsDllWrapper.Session Session(BattleStart battle)
		{
			return OwGameEventsDllWrapper.GetSession(battle.Get<INetworkSession>().GetSessionHandle());
		}

		static List<string> Events(BattleStart battle, params string[] names)
		{
			// With no names given, every event is returned, in the order sent.
			return Session(battle).Events.Select(sent => sent.Name).Where(name => names.Length == 0 || names.Contains(name)).ToList();
		}

		static string LastData(BattleStart battle, string name)
		{
			// Last throws when no event of that name was sent.
			return Session(battle).Events.Last(sent => sent.Name == name).Data;
		}

		static FasterList<ChunkDamageInfo> Chunks(BattleCompositionRoot.Robot robot, int count)
		{
			FasterList<ChunkDamageInfo> chunks = new FasterList<ChunkDamageInfo>();
			// This takes the first count cubes of the robot's data, in that order.
			foreach (BattleServer.Cube cube in robot.data.cubes.Take(count))
				chunks.Add(robot.grid.GetCubeBlock(new Byte3(cube.x, cube.y, cube.z)).GetCubeData());
			return chunks;
		}

		static void HitTeamBase(BattleStart battle, int shooter, int teamBase, bool destroyed)
		{
			FasterList<ChunkDamageInfo> chunks = new FasterList<ChunkDamageInfo>();
			chunks.Add(default(ChunkDamageInfo));
			// A destroyed base reports its chunk as damaged; a hit that does not destroy it
			// reports the chunk as group chunks.
			EntityChange change = new EntityChange { TargetType = TargetType.TeamBase, ShooterId = shooter, TargetId = teamBase, Destroyed = destroyed, DamagedChunks = destroyed ? chunks : new FasterList<ChunkDamageInfo>(), GroupChunks = destroyed ? null : chunks };
			battle.Get<EntityChangeNotifier>().DispatchEntityChange(ref change);
		}

		[Fact]
		public void TheConnectorOpensASessionSizedFromTheLongestNamesOfTheMatch()
		{
			StandInServer.Player.MatchPlayers = new List<string> { "player", "mate", "rival", "eleven-char" };
			StandInServer.Player.MatchRobots = new List<string> { "Crawler", "Hoverbike", "Tank", "Rover" };
			BattleStart battle = StartBattle();
			OwGameEventsDllWrapper.Session session = Session(battle);

			Assert.Equal(10480u, session.GameId);
			// The longest player name, eleven-char, has 11 characters.
			Assert.Equal(11u, session.Keys["462370164"]["462392399"]);
			// 4 players with a longest name of 11 give 4 * 12 = 48; 20 bytes each give 80.
			Assert.Equal(48u, session.Keys["462369960"]["462369970"]);
			// 4 robots with a longest name of 9, Hoverbike, give 4 * 10 = 40.
			Assert.Equal(40u, session.Keys["462369960"]["462370015"]);
			Assert.Equal(80u, session.Keys["462369960"]["462370027"]);
			int heard = 0;
			battle.Get<INetworkSession>().AddPlayerDataListener(players => heard = players.Count);
			// The listener is answered at once with the four players already known.
			Assert.Equal(4, heard);
			HardwareTelemetry telemetry = battle.Get<HardwareTelemetry>();
			Assert.IsType<WeaponEventReporter>(telemetry);
			battle.End();
			Assert.True(session.Closed);
			// Ending the battle closes the session and stops the reporter.
			Assert.False(telemetry.IsActive);
		}

		[Fact]
		public void DamageIsSummedAndSentOncePerSecondNamingTheOtherSide()
		{
			BattleStart battle = StartBattle();
			// The bot's shots take 12 of the player's cubes, then 5 more: -17; the player's take one
			// of the bot's.
			battle.Send(NetworkEvent.FireWeapon, BattleStart.Wreck(2, battle.Local, 12));
			battle.Send(NetworkEvent.FireWeapon, BattleStart.Wreck(2, battle.Local, 17));
			battle.Send(NetworkEvent.FireWeapon, BattleStart.Wreck(1, battle.Bot, 1));
			// Low health is sent at once, while damage waits for the once-a-second send.
			Assert.Equal(new[] { PlayerLowHealth }, Events(battle, PlayerDamaged, EnemyDamaged, PlayerLowHealth));
			// 61 frames pass the one-second mark.
			GameStart.RunFrames(61);

			Assert.Equal(new[] { PlayerLowHealth, PlayerDamaged, EnemyDamaged }, Events(battle, PlayerDamaged, EnemyDamaged, PlayerLowHealth));
			Assert.StartsWith("462367377462367220-17462367408462367253462367443rival462367443", LastData(battle, PlayerDamaged));
			Assert.Contains("-1462367408462367431462367443rival", LastData(battle, EnemyDamaged));
			GameStart.RunFrames(61);
			// With no new damage, the next second sends nothing.
			Assert.Equal(3, Events(battle, PlayerDamaged, EnemyDamaged, PlayerLowHealth).Count);
			battle.End();
		}

		[Fact]
		public void LowHealthIsToldOnceUntilThePlayerActsOrTheTargetIsGone()
		{
			BattleStart battle = StartBattle();
			// The bot's shots take 16 of the player's 22 cubes, then one more, then another.
			battle.Send(NetworkEvent.FireWeapon, BattleStart.Wreck(2, battle.Local, 16));
			battle.Send(NetworkEvent.FireWeapon, BattleStart.Wreck(2, battle.Local, 17));
			// The player acting resets the low-health notice, so the next loss tells it again; the
			// loss before the action tells nothing.
			battle.Get<CommandFactory>().Build<PlayerActionCommand>().Inject(new PlayerAction(1, 2)).Execute();
			battle.Send(NetworkEvent.FireWeapon, BattleStart.Wreck(2, battle.Local, 18));
			// The player's shots take 7 of the bot's 9 cubes, then the rest; once the wrecked bot is
			// back, 7 cubes lost tell of its low health again.
			battle.Send(NetworkEvent.FireWeapon, BattleStart.Wreck(1, battle.Bot, 7));
			battle.Send(NetworkEvent.FireWeapon, BattleStart.Wreck(1, battle.Bot), 5);
			battle.Send(NetworkEvent.FireWeapon, BattleStart.Wreck(1, battle.Bot, 7));

			Assert.Equal(new[] { PlayerLowHealth, UnitAction, PlayerLowHealth, EnemyLowHealth, EnemyLowHealth }, Events(battle, PlayerLowHealth, EnemyLowHealth, UnitAction));
			Assert.Contains("player462367443462367408462367253462367443rival", LastData(battle, UnitAction));
			// 5 of the 22 cubes' health left, at the first report, is told as a percentage.
			Assert.StartsWith("462367377462366968" + (5f / 22f * 100f).ToString(), Session(battle).Events.First(sent => sent.Name == PlayerLowHealth).Data);
			battle.End();
		}

		[Fact]
		public void ShieldsPlayerStatesRefreshesAndLootCubesEachSendTheirEvent()
		{
			BattleStart battle = StartBattle();
			battle.Get<ShieldEvents>().DispatchFirst(2);
			battle.Get<ShieldEvents>().DispatchSecond(1);
			battle.Get<PlayerStateEvents>().Dispatch(true);
			battle.Get<PlayerStateEvents>().Dispatch(false);
			battle.Get<EntityChangeNotifier>().RaiseRemoved(2);
			LootCubeEvents lootCubes = (LootCubeEvents)battle.Get<IEventDispatcher>();
			lootCubes.Open(2);
			lootCubes.Open(1);
			battle.Get<WeaponContext>().Dispatch();

			Assert.Equal(new[] { "462367358", "462367302", "462367174", "462367191", "462367265", CubeOpenedByOpponent, CubeOpenedByTeammate, ContextAction }, Events(battle));
			// The first shield event names the rival and the second names the player, following
			// the ids 2 and 1 dispatched.
			Assert.Contains("rival", Session(battle).Events[0].Data);
			Assert.Contains("player", Session(battle).Events[1].Data);
			Assert.Contains("rival", LastData(battle, CubeOpenedByOpponent));
			battle.End();
		}

		[Fact]
		public void CubesLostGetOneEventAndAFollowUpHalfASecondAfterTheLastLoss()
		{
			BattleStart battle = StartBattle(true);
			TargetEventHub hub = battle.Get<TargetEventHub>();
			FasterList<ChunkDamageInfo> none = new FasterList<ChunkDamageInfo>();
			hub.Dispatch(1, 2, none, Chunks(battle.Bot, 2), TargetType.Player);
			// 20 frames between losses stay within the half second, so the second loss sends no
			// new event.
			GameStart.RunFrames(20);
			hub.Dispatch(1, 2, none, Chunks(battle.Bot, 1), TargetType.Player);
			GameStart.RunFrames(20);
			// The player's loss on a fusion shield adds no cubes-lost event.
			hub.Dispatch(2, 1, none, Chunks(battle.Local, 1), TargetType.FusionShield);
			Assert.Equal(new[] { CubesLostToPlayer }, Events(battle, CubesLostToPlayer, CubeLossEnded));
			// Two wheels of weight 3 are reported as 6.
			Assert.StartsWith("4623673774623674006462367408462367431462367443rival", LastData(battle, CubesLostToPlayer));
			// Here 35 frames have passed since the last loss, which is past the half second; 20
			// were not.
			GameStart.RunFrames(15);

			Assert.Equal(new[] { CubesLostToPlayer, CubeLossEnded }, Events(battle, CubesLostToPlayer, CubeLossEnded));
			Assert.Contains("rival", LastData(battle, CubeLossEnded));
			battle.End();
		}

		[Fact]
		public void CubesTheBattleServerDestroysAreToldAsLost()
		{
			BattleStart battle = StartBattle();
			battle.Send(NetworkEvent.FireWeapon, BattleStart.Wreck(1, battle.Bot, 2));
			// Two wheels of weight 3 are reported as 6.
			Assert.StartsWith("4623673774623674006462367408462367431462367443rival", LastData(battle, CubesLostToPlayer));
			battle.End();
		}

		[Fact]
		public void ARobotComingNearATeamMemberIsToldAgainOnlyAfterLeaving()
		{
			// The bot starts near, and is told of before the session is open.
			BattleStart battle = StartBattle(true);
			Transform bot = battle.Bot.machine.transform;
			// The bot moves away first, so the approach to 10 counts as coming near. At 20 it is
			// still near, and nothing new is told.
			bot.position = new Vector3(100f, 0.5f, 0f);
			GameStart.RunFrames(2);
			Assert.Empty(Events(battle, Proximity));
			bot.position = new Vector3(10f, 0.5f, 0f);
			GameStart.RunFrames(2);
			bot.position = new Vector3(20f, 0.5f, 0f);
			GameStart.RunFrames(2);

			Assert.Equal(new[] { Proximity }, Events(battle, Proximity));
			Assert.Contains("player462367443462367408462366895462367443rival", LastData(battle, Proximity));
			bot.position = new Vector3(100f, 0.5f, 0f);
			GameStart.RunFrames(2);
			bot.position = new Vector3(10f, 0.5f, 0f);
			GameStart.RunFrames(2);
			Assert.Equal(new[] { Proximity, Proximity }, Events(battle, Proximity));
			battle.End();
		}

		[Fact]
		public void TeamBaseHitsHalfHealthAndDestructionAreToldWithEachSideOnItsOwnCooldown()
		{
			BattleStart battle = StartBattle(true);
			DamageRegistry damage = battle.Get<DamageRegistry>();
			// 1000 health gives a threshold of 500.
			damage.ReportDamage(2, TargetType.TeamBase, 0, -500);
			damage.ReportDamage(2, TargetType.TeamBase, 0, -1);
			// This hit on the player's base is not told; only the one after the wait appears.
			HitTeamBase(battle, 2, 0, false);
			HitTeamBase(battle, 1, 1, false);
			HitTeamBase(battle, 1, 1, false);
			// 301 frames outlast the base-hit cooldown, so the next hit on the player's base is
			// told. The enemy base's cooldown runs on its own.
			GameStart.RunFrames(301);
			HitTeamBase(battle, 2, 0, false);
			HitTeamBase(battle, 2, 0, true);
			HitTeamBase(battle, 1, 1, true);
			battle.Get<WeaponContext>().Dispatch();

			Assert.Equal(new[] { AllyBaseHalfHealth, EnemyBaseHit, AllyBaseHit, AllyBaseDestroyed, EnemyBaseDestroyed, ContextAction }, Events(battle, AllyBaseHit, EnemyBaseHit, AllyBaseHalfHealth, AllyBaseDestroyed, EnemyBaseDestroyed, ContextAction));
			Assert.Contains("player", LastData(battle, EnemyBaseHit));
			Assert.Contains("rival", LastData(battle, AllyBaseDestroyed));
			battle.End();
		}

		[Fact]
		public void AHitOnAPlayerNearItsOwnBaseNamesTheAttacker()
		{
			BattleStart battle = StartBattle(true);
			battle.Get<DamageRegistry>().ReportDamage(2, TargetType.Player, 1, -1);
			// Moving the player near its own base makes the next hit a watched one. The hit before
			// the move sends nothing.
			battle.Local.machine.transform.position = new Vector3(0f, 0.5f, 200f);
			GameStart.RunFrames(1);
			battle.Get<DamageRegistry>().ReportDamage(2, TargetType.Player, 1, -1);

			Assert.Equal(new[] { WatchedTargetHit }, Events(battle, WatchedTargetHit));
			Assert.Contains("rival", LastData(battle, WatchedTargetHit));
			battle.End();
		}

		[Fact]
		public void WithTheSwitchOffTeamBasesAreNotTrackedAndTheClosedSessionDoesNotStopTheReporter()
		{
			PlayerPrefs.SetInt(TelemetrySwitch, 0);
			BattleStart battle = StartBattle(true);
			GameStart.RunFrames(5);
			Assert.Empty(Events(battle, Proximity));
			HardwareTelemetry telemetry = battle.Get<HardwareTelemetry>();
			FasterList<ChunkDamageInfo> lost = Chunks(battle.Local, 1);
			OwGameEventsDllWrapper.Session session = Session(battle);
			battle.End();

			Assert.True(session.Closed);
			// With the switch off, the reporter stays active after the session closes.
			Assert.True(telemetry.IsActive);
			// Once torn down, the reporter no longer hears the battle's events.
			HardwareTelemetry.EventPayload.Length = 0;
			battle.Get<TargetEventHub>().Dispatch(2, 1, new FasterList<ChunkDamageInfo>(), lost, TargetType.Player);
			battle.Get<EntityChangeNotifier>().RaiseRemoved(2);
			Assert.Equal(string.Empty, HardwareTelemetry.EventPayload.ToString());
		}

		/// <summary>
		/// The menu, started, with its reporter's session.
		/// </summary>
		static GameStart StartMenu(out Dictionary<string, Dictionary<string, string>> info)
		{
			GameStart.RunFrames(2);
			GameStart game = new GameStart();
			game.RunUntilStarted(100);
			GameStart.RunFrames(3);
			// The menu reporter's session is the last one holding this key.
			info = OwGameEventsDllWrapper.Sessions.Last(session => session.Keys.ContainsKey("462367931")).Info;
			return game;
		}

		[Fact]
		public void TheMenuReporterTellsThePlayerTheShownRobotAndTheCubesHeld()
		{
			// 43200 seconds of premium are told as 0.5, that is 43200 / 86400 days.
			StandInServer.Player.PremiumSeconds = 43200;
			Dictionary<string, Dictionary<string, string>> info;
			GameStart game = StartMenu(out info);

			Assert.Equal("player", info["462370164"]["462392399"]);
			Assert.Equal("player", info["462370164"]["462368244"]);
			Assert.Equal("0.5", info["462370164"]["462368207"]);
			// Five numbers joined by underscores, with the current UTC year in the middle.
			Assert.Matches("^[0-9]{1,2}_[0-9]{1,2}_" + DateTime.UtcNow.Year + "_[0-9]{1,2}_[0-9]{1,2}$", info["462370164"]["462368229"]);
			Assert.Equal("mate462409910rival", info["462370164"]["462379702"]);
			Assert.Equal("Rover", info["462370164"]["462368004"]);
			// The robot shown: its name, movement parts, cube count and the weight of its cubes.
			Assert.Equal(new[] { "Rover", "Wheel", "", "3", "5" }, new[] { "462394580", "462368050", "462368094", "462368122", "462368108" }.Select(key => info["462367891"][key]));
			Assert.Equal(new Dictionary<string, string> { { "Cube", "250" }, { "Wheel", "12" }, { "Wing", "4" } }, info["462367931"]);
			Assert.Equal("462367953", info["462367943"]["462367880"]);
			UnityEngine.Object.Destroy(game.Scene);
			Assert.True(OwGameEventsDllWrapper.Sessions.Last().Closed);
		}

		[Fact]
		public void TheTierIsToldOnceAndCubeCountsOnlyWhileTheGarageIsNotLocked()
		{
			StandInServer.Player.Transactions = new[] { false, true };
			Dictionary<string, Dictionary<string, string>> info;
			GameStart game = StartMenu(out info);
			CubeLimits limits = (CubeLimits)game.Get<ISelectionSource>();
			limits.SetTier(2);
			// The second tier set does not change what was told.
			limits.SetTier(1);
			CubeStateService cubes = game.Get<CubeStateService>();
			cubes.SetCubeCount(new CubeTypeID(2), 11);
			// While the garage is locked, counts are not told, so Wing stays 4 and type 99 adds
			// nothing.
			game.Get<TextEventSource>().Lock();
			cubes.SetCubeCount(new CubeTypeID(3), 3);
			cubes.SetCubeCount(new CubeTypeID(99), 1);
			Assert.Equal(new[] { "0", "11", "4" }, new[] { info["462370164"]["462368161"], info["462367931"]["Wheel"], info["462367931"]["Wing"] });
			// Refreshing the garage lifts the lock, so the next count is told.
			game.Get<TextEventSource>().RefreshGarage(null);
			GameStart.RunFrames(2);
			cubes.SetCubeCount(new CubeTypeID(3), 2);

			Assert.Equal("2", info["462367931"]["Wing"]);
			Assert.Equal("462367975", info["462367943"]["462367880"]);
			UnityEngine.Object.Destroy(game.Scene);
		}

		[Fact]
		public void AnErrorReportGoesToTheLogHostOverUdpAndIsLoggedHereToo()
		{
			List<string> log = new List<string>();
			Application.LogCallback record = (message, stack, type) => log.Add(message);
			Application.logMessageReceivedThreaded += record;
			// The logger sends to loopback port 9999, which is bound here before the report goes
			// out.
			using (UdpClient host = new UdpClient(new IPEndPoint(IPAddress.Loopback, 9999)))
			{
				// Five seconds at most, so a lost datagram fails the test instead of hanging it.
				host.Client.ReceiveTimeout = 5000;
				RemoteLogger.LogErrorDetails("462336432", "462336467", "stack", null);
				IPEndPoint sender = null;
				// The report is laid out by the pattern the logger is configured with.
				Assert.Equal("462361366", Encoding.UTF8.GetString(host.Receive(ref sender)));
			}
			Application.logMessageReceivedThreaded -= record;
			// The local log gets the message and the stack joined by a newline.
			Assert.Contains("462336432" + Environment.NewLine + "stack", log);
		}

		[Fact]
		public void AReportWhileTheLogHostDoesNotAnswerIsStillLoggedHere()
		{
			List<string> log = new List<string>();
			Application.LogCallback record = (message, stack, type) => log.Add(message);
			Application.logMessageReceivedThreaded += record;
			// Nothing listens on the log host here, yet both reports still reach the local log.
			RemoteLogger.LogException(new InvalidOperationException("462336432"));
			RemoteLogger.LogErrorWithContext("462336432", "462336467", null, new Dictionary<string, string>());
			Application.logMessageReceivedThreaded -= record;

			Assert.Equal(2, log.Count(message => message.StartsWith("462336432")));
		}

		[Fact]
		public void AStatsSnapshotIsReadInTheOrderWritten()
		{
			MemoryStream stream = new MemoryStream();
			BinaryWriter writer = new BinaryWriter(stream);
			writer.Write(12.5f);
			writer.Write(2);
			foreach (float[] record in new[] { new[] { 3f, 5f }, new[] { 4f, 6f } })
			{
				// Each record is a uint id, its value, then its max value: 12 bytes. The second
				// record for id 1 replaces the first.
				writer.Write(1u);
				writer.Write(record[0]);
				writer.Write(record[1]);
			}
			writer.Write(2f);
			writer.Write(300f);
			writer.Write(150f);
			writer.Write(4u);
			writer.Write(1u);
			byte[] bytes = stream.ToArray();
			// With count 2 that is 4 + 4 + 2*12 + 20 = 52 bytes.
			Assert.Equal(52, bytes.Length);
			StatsSnapshot snapshot = new StatsLoader(bytes).GetData();

			Assert.Equal(12.5f, snapshot.StartTime);
			Assert.Equal(4f, snapshot.Values[(InGameStatId)1]);
			Assert.Equal(6f, snapshot.MaxValues[(InGameStatId)1]);
			Assert.Equal(new[] { 2f, 300f, 150f }, new[] { snapshot.Assists, snapshot.DamageDealt, snapshot.DamageTaken });
			Assert.Equal(new[] { 4u, 1u }, new[] { snapshot.KillStreak, snapshot.DeathStreak });
			// One byte short ends the stream inside the last field, and the loader throws from its
			// constructor.
			Assert.Throws<EndOfStreamException>(() => new StatsLoader(bytes.Take(51).ToArray()));
		}
	}
}
