using System;
using System.Collections.Generic;
using System.IO;
using ExitGames.Client.Photon;
using Servers;
using Svelto.ServiceLayer;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
	public class RequestTests
	{
		readonly GameStart game = new GameStart();
		readonly IServiceRequestFactory factory;

		public RequestTests()
		{
			factory = game.Get<IServiceRequestFactory>();
		}

		sealed class Outcome<T>
		{
			public T Value;
			public bool Succeeded;
			public ServiceBehaviour Failure;
		}

		static Outcome<T> Run<T>(IAnswerOnComplete<T> request)
		{
			Outcome<T> outcome = new Outcome<T>();
			// Succeeded is recorded apart from Value, so a default value is not mistaken for a
			// result. Three frames give the answer time to arrive.
			request.SetAnswer(new ServiceAnswer<T>(value => { outcome.Value = value; outcome.Succeeded = true; }, failure => outcome.Failure = failure)).Execute();
			GameStart.RunFrames(3);
			return outcome;
		}

		/// <summary>
		/// For requests with no result, only completion or failure is recorded.
		/// </summary>
		static Outcome<bool> Run(IAnswerOnComplete request)
		{
			Outcome<bool> outcome = new Outcome<bool>();
			request.SetAnswer(new ServiceAnswer(() => outcome.Succeeded = true, failure => outcome.Failure = failure)).Execute();
			GameStart.RunFrames(3);
			return outcome;
		}

		[Fact]
		public void WeaponStatsAreParsedIntoATableByIdAndThenAnsweredFromTheCache()
		{
			PhotonSessionState.WeaponStats = null;
			IWeaponStatsLoader request = factory.Create<IWeaponStatsLoader>();
			Outcome<IDictionary<int, WeaponStatsData>> first = Run(request);

			Assert.Equal(60f, first.Value[102].damage);
			Assert.True(((WeaponStatsRequest)request).isDone);
			// The server value changes, but the second request still answers with the cached 60
			// before any frame runs.
			StandInServer.Player.WeaponDamage[102] = 1f;
			IWeaponStatsLoader second = factory.Create<IWeaponStatsLoader>();
			bool answeredAtOnce = false;
			second.SetAnswer(new ServiceAnswer<IDictionary<int, WeaponStatsData>>(table => answeredAtOnce = table[102].damage == 60f)).Execute();
			Assert.True(answeredAtOnce);
		}

		[Fact]
		public void CubeRaritiesAreReadFromHexKeysAndAMalformedTableFailsWithoutTouchingTheCache()
		{
			PhotonSessionState.CubeRarities = null;
			Outcome<Svelto.DataStructures.ReadOnlyDictionary<uint, CubeRarityData>> loaded = Run(factory.Create<ICubeRarityLoader>());
			Assert.Equal(Loot.CubeRarity.Epic, loaded.Value[0x2B].rarity);

			PhotonSessionState.CubeRarities = null;
			// One unreadable rarity fails the whole load. The entry is removed right after, since
			// the server's player data is shared.
			StandInServer.Player.CubeRarities[0x3C] = "unknown";
			Outcome<Svelto.DataStructures.ReadOnlyDictionary<uint, CubeRarityData>> malformed = Run(factory.Create<ICubeRarityLoader>());
			StandInServer.Player.CubeRarities.Remove(0x3C);

			Assert.False(malformed.Succeeded);
			Assert.NotNull(malformed.Failure);
			Assert.Null(PhotonSessionState.CubeRarities);
		}

		[Fact]
		public void ProfileRangesAndStatsAreFetchedOnceAndCopiedFromTheCache()
		{
			PhotonSessionState.cachedProfile = null;
			IProfileRequest request = factory.Create<IProfileRequest>();
			ProfileResult profile = Run(request).Value;

			Assert.Equal(15f, profile.SecondRange.Y);
			Assert.Equal(1, profile.Stats.Count);
			Assert.True(((FetchProfileRequest)request).isDone);
			// The answer is a copy, so changing it leaves the cached profile as it was.
			Assert.NotSame(PhotonSessionState.cachedProfile, profile);
		}

		[Fact]
		public void PlayerStatsPointsMatchStateStringsAndProfileStateComeFromTheServersRecord()
		{
			// Cleared so these answers come from the server record, not from earlier tests.
			PhotonSessionState.cachedMatchGameId = null;
			PhotonSessionState.cachedStrings = null;
			PlayerStatsData stats = Run(factory.Create<IFetchStatsRequest>()).Value;
			PlayerPoints points = Run(factory.Create<IGetPlayerStatsRequest>()).Value;
			MatchState match = Run(factory.Create<IFetchMatchStateRequest>()).Value;
			string[] strings = Run(factory.Create<IPhotonServiceRequest>()).Value;
			ProfileState profile = Run(factory.Create<IProfileStateRequest>()).Value;

			Assert.Equal(7, stats.StatD);
			Assert.Equal(35, points.ydi);
			Assert.Equal(77u, match.GameId);
			Assert.Equal(1u, match.Third);
			Assert.Equal(new[] { "462406172", "462406219" }, strings);
			Assert.Equal("garage", profile.Text);
		}

		[Fact]
		public void SavedMovementFlagsAreFetchedAgainOnceTheCacheIsCleared()
		{
			PhotonSessionState.cachedPlayerFlags = null;
			Assert.True(Run(factory.Create<IPhotonRequest>()).Value.First);
			IRequestHandler save = factory.Create<IRequestHandler>();
			save.Inject(new FlagSettings { StrafeRunToggle = false, DodgeToggle = true, BarrelRollToggle = true });
			Assert.True(Run(save).Value);

			FetchPlayerFlagsRequest fetch = (FetchPlayerFlagsRequest)factory.Create<IPhotonRequest>();
			// Without this, the fetch would answer from the cache filled before the save.
			fetch.ClearCachedResult();
			PlayerFlags flags = Run(fetch).Value;

			Assert.False(flags.First);
			Assert.True(flags.Second);
			Assert.True(PhotonSessionState.DodgeToggle);
		}

		[Fact]
		public void ResetTutorialRobotClearsItsCacheAndFinishesEvenWhenTheServerRefuses()
		{
			PhotonSessionState.robotCaches[9] = new PhotonSessionState.RobotCache { ameh = 1, amek = 2, amem = 3, amei = 4 };
			IResetTutorialRobotRequest reset = factory.Create<IResetTutorialRobotRequest>();
			reset.Inject(new ResetTutorialRobotData { robotId = 9 });
			Assert.Equal(9u, Run(reset).Value);
			// A successful reset clears the robot's cached fields.
			Assert.Null(PhotonSessionState.robotCaches[9].amei);

			ResetTutorialRobotRequest unknown = (ResetTutorialRobotRequest)factory.Create<IResetTutorialRobotRequest>();
			unknown.Inject(new ResetTutorialRobotData { robotId = 5 });
			Outcome<uint> refused = Run(unknown);
			Assert.Equal(StandInServer.InvalidParameters, refused.Failure.errorCode);
			// The request still ends as done when the server refuses the robot id.
			Assert.True(unknown.isDone);
		}

		[Fact]
		public void CountsCratesLogsAndStatusesReachTheServer()
		{
			ISyncCountRequest sync = factory.Create<ISyncCountRequest>();
			sync.Inject(new SyncCount(41));
			Run(sync);
			ICrateCategoryRequest crate = factory.Create<ICrateCategoryRequest>();
			crate.Inject(3);
			Assert.True(Run(crate).Succeeded);
			int logs = StandInServer.Player.SessionLogs;
			Run(factory.Create<ILogRequest>());
			List<ClanStatusUpdate> broadcasts = new List<ClanStatusUpdate>();
			EventDispatcher.GetInstance().Subscribe<ClanStatusRequest, ClanStatusUpdate>(broadcasts.Add);
			kg status = factory.Create<kg>();
			status.Inject(new PlayerStatusUpdate { player = "mate", status = "online" });
			Run(status);

			Assert.Equal(41, StandInServer.Player.SyncedCount);
			// The synced count is kept both on the server and in the session state.
			Assert.Equal(new uint[] { 41 }, PhotonSessionState.syncedCounts);
			Assert.Equal("3", StandInServer.Player.CrateCategories[StandInServer.Player.CrateCategories.Count - 1]);
			Assert.Equal(logs + 1, StandInServer.Player.SessionLogs);
			Assert.Contains("462351107", game.Log);
			Assert.Equal("online", StandInServer.Player.Status);
			Assert.Equal("online", broadcasts[broadcasts.Count - 1].GetStatus("mate"));
			// The status broadcast is a separate update object, not the shared cache.
			Assert.NotSame(ClanCache.sharedCache, broadcasts[broadcasts.Count - 1]);
		}

		[Fact]
		public void SocialProfileIsCachedAndLaterAnsweredWithoutTheServer()
		{
			ClanCache.cachedValues = null;
			Assert.Equal(12L, Run(factory.Create<did>()).Value["level"]);
			StandInServer.Player.SocialProfile["level"] = 13L;
			Dictionary<string, object> again = null;
			factory.Create<did>().SetAnswer(new ServiceAnswer<Dictionary<string, object>>(profile => again = profile)).Execute();
			// No frames ran, so this came from the cache filled by the first request, not from the
			// server's 13.
			Assert.Equal(12L, again["level"]);
		}

		[Fact]
		public void JoiningARoomNeedsTheLobbySessionAndAnUnknownRoomRaisesTheQueueError()
		{
			// Joining needs the lobby session, which only exists once startup finishes.
			game.RunUntilStarted(200);
			List<LobbyQueueError> queueErrors = new List<LobbyQueueError>();
			game.Get<ILobbyErrorEventHandler>().AddListener(queueErrors.Add);
			IJoinRoomRequest join = factory.Create<IJoinRoomRequest>();
			join.Inject(new JoinRoomDependency { roomName = "practice", sessionToken = "token" });
			RoomInfo room = Run(join).Value;
			Assert.Equal("practice", room.Name);

			IJoinRoomRequest missing = factory.Create<IJoinRoomRequest>();
			missing.Inject(new JoinRoomDependency { roomName = "nowhere", sessionToken = "token" });
			Outcome<RoomInfo> refused = Run(missing);
			// Extra frames let the lobby error event reach the listener after the failed answer.
			GameStart.RunFrames(2);

			Assert.Equal(LobbyServer.RoomNotFound, refused.Failure.errorCode);
			Assert.Contains((LobbyQueueError)LobbyServer.RoomNotFound, queueErrors);
			Assert.Contains(game.Log, line => line.StartsWith("nowhere"));
		}

		[Fact]
		public void AvatarAndFileWriteAnswerFromTheClientItself()
		{
			PhotonSessionState.Name = new CommanderAvatarDependency();
			Assert.Same(PhotonSessionState.Name, Run(factory.Create<IAnswerable>()).Value.commanderAvatar);
			// Executing without an answer set throws.
			Assert.ThrowsAny<Exception>(() => factory.Create<IAnswerable>().Execute());

			IFileWriteRequest write = factory.Create<IFileWriteRequest>();
			write.Inject(new byte[] { 1, 2, 3 });
			Assert.Equal(new byte[] { 1, 2, 3 }, Run(write).Value);
			Assert.Equal(new byte[] { 1, 2, 3 }, File.ReadAllBytes("462360146"));
			Assert.Equal(new byte[] { 1, 2, 3 }, LocalFileCache.Bytes);
			// The request writes into the working directory, so the file is removed to keep runs
			// independent.
			File.Delete("462360146");
		}

		/// <summary>
		/// Dispatch whose response handling throws. The test relies on the base class turning that
		/// exception into a data-corrupted failure.
		/// </summary>
		sealed class CorruptDispatch : DispatchCommand
		{
			public CorruptDispatch() : base("title", "body", 0)
			{
			}

			protected override byte GetOperationCode()
			{
				return 13;
			}

			protected override void OnResponse(OperationResponse response)
			{
				Detach();
				// The cast throws unless parameter 20 holds an int. That exception is what the
				// test needs.
				int notAnInt = (int)response.Parameters[20];
			}
		}

		[Fact]
		public void ADispatchedRequestWithUnreadableDataReportsCorruptedDataWithAQuitOption()
		{
			Outcome<bool> outcome = Run(new CorruptDispatch());

			Assert.False(outcome.Succeeded);
			Assert.Equal(ErrorReason.STR_REASON_CODE_DATA_CORRUPTED, outcome.Failure.reasonID);
			// The logged report carries both the reason name and the bracketed code.
			ErrorReporter.Report(outcome.Failure);
			Assert.Contains(game.Log, line => line.Contains("STR_REASON_CODE_DATA_CORRUPTED") && line.Contains("[462418334]"));
		}
	}
}
