using System;
using System.Collections.Generic;
using ExitGames.Client.Photon;
using Servers;
using Svelto.ServiceLayer;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
	public class ServiceTests
	{
		[Fact]
		public void ConnectionStatusNotifierHandsTheBalanceToListenersBehindTheLoadingScreen()
		{
			GameStart game = new GameStart();
			GameStart.RunFrames(3);
			LongEventSource notifier = game.Get<LongEventSource>();
			InputBlockerService screens = game.Get<InputBlockerService>();
			List<long> ticks = new List<long>();
			notifier.AddBalanceListener(ticks.Add);
			// The listener is added while the loading screen still blocks input. The balance
			// reaches it only after the block lifts, as the check three frames later shows.
			Assert.True(screens.IsInputBlocked());

			GameStart.RunFrames(3);
			Assert.False(screens.IsInputBlocked());
			Assert.Equal(new[] { StandInServer.Player.Balance }, ticks);

			// A refresh with a null argument still delivers the balance a second time.
			notifier.RefreshBalance(null);
			GameStart.RunFrames(3);
			Assert.Equal(2, ticks.Count);
			UnityEngine.Object.Destroy(game.Scene);
		}

		[Fact]
		public void DelayedServiceRequesterSendsChangesThreeSecondsAfterTheLastOneOrAtOnceOnTheGarage()
		{
			GameStart game = new GameStart();
			GameStart.RunFrames(1);
			ChangeTracker changes = game.Get<ChangeTracker>();
			List<int> saved = StandInServer.Player.SavedChanges;
			saved.Clear();
			changes.RecordChange(5);
			// Each change restarts the wait. After 150 frames the second change comes in, and 150
			// frames after that nothing has been sent yet. 40 more frames pass the wait, and both
			// changes go out together in the order recorded.
			GameStart.RunFrames(150);
			changes.RecordChange(6);
			GameStart.RunFrames(150);
			Assert.Empty(saved);
			GameStart.RunFrames(40);
			Assert.Equal(new[] { 5, 6 }, saved);

			changes.RecordChange(7);
			// Showing the garage sends the pending change at once instead of waiting out the
			// delay.
			game.Get<IGuiScreenManager>().ShowScreen(GuiScreens.Garage);
			GameStart.RunFrames(3);
			Assert.Equal(new[] { 5, 6, 7 }, saved);
			Assert.Contains("462340024", game.Log);
			UnityEngine.Object.Destroy(game.Scene);
		}

		[Fact]
		public void ServiceDataLoaderHoldsThePlayersAccountOnceItArrives()
		{
			GameStart game = new GameStart();
			ServiceDataLoader loader = game.Get<ServiceDataLoader>();
			Assert.Null(loader.GetResult());
			GameStart.RunFrames(3);
			Assert.Equal("player", loader.GetResult().Name);
			UnityEngine.Object.Destroy(game.Scene);
		}

		[Fact]
		public void RequestQueueStoreKeepsTheLastTwentyGroupsAndOnlyEmptyHandleQueues()
		{
			RequestQueueStore store = new RequestQueueStore();
			// There are 25 enqueues under the same handle and group. The group keeps only the last
			// 20, and the handle's queue stays empty.
			for (int i = 0; i < 25; i++)
				store.Enqueue(1, 2, new List<RequestEntry>());

			Assert.Equal(20, store.GetGroup(2).Count);
			Assert.Equal(0, store.GetHandle(1).Count);
			store.RemoveGroup(2);
			Assert.Null(store.GetGroup(2));
		}

		sealed class TextRequest : AnswerableRequest<string>
		{
			readonly byte operation;

			public TextRequest(byte operation) : base("title", "body", 0)
			{
				this.operation = operation;
			}

			protected override byte GetOperationCode()
			{
				return operation;
			}

			protected override string onAnswerCompleted(OperationResponse result)
			{
				// The answer must hold parameter 19. When it is absent, the lookup throws
				// KeyNotFoundException, and the failure callback receives that exception.
				return (string)result.Parameters[19];
			}
		}

		[Fact]
		public void AnAnswerableRequestParsesItsAnswerAndAnUnreadableOneFails()
		{
			string text = null;
			new TextRequest(20).SetAnswer(new ServiceAnswer<string>(value => text = value)).Execute();
			GameStart.RunFrames(3);
			Assert.Equal("garage", text);

			ServiceBehaviour failure = null;
			bool succeeded = false;
			// Operation 13 is answered without parameter 19, so parsing throws and only the
			// failure callback runs.
			new TextRequest(13).SetAnswer(new ServiceAnswer<string>(value => succeeded = true, behaviour => failure = behaviour)).Execute();
			GameStart.RunFrames(3);
			Assert.False(succeeded);
			Assert.IsType<KeyNotFoundException>(failure.exceptionThrown);
		}

		[Fact]
		public void ThePlayerWithNoRobotHearsItFromTheSinglePlayerServer()
		{
			// The robot count is changed on a freshly started server. Starting it again at the end
			// resets the player for the tests that follow.
			StandInServer.Start();
			StandInServer.Player.RobotCount = 0;
			GameStart.RunFrames(2);
			GameStart game = new GameStart();
			List<string> heard = new List<string>();
			game.Get<INoRobotFoundHandler>().AddListener(heard.Add);
			GameStart.RunFrames(3);

			// The missing robot is heard as an empty string.
			Assert.Contains(string.Empty, heard);
			UnityEngine.Object.Destroy(game.Scene);
			StandInServer.Start();
			GameStart.RunFrames(2);
		}
	
		[Fact]
		public void APracticeMatchHandsOutTheOtherPresetsPushesTeamDataAndAsksForTheMatch()
		{
			GameStart game = new GameStart();
			GameStart.RunFrames(3);
			PhotonSessionState.Name = new CommanderAvatarDependency(false, 2);
			List<ClanLoadResult> teams = new List<ClanLoadResult>();
			game.Get<CallbackRegistry>().Register(teams.Add);

			game.Get<CommandFactory>().Build<PracticeLobbyCommand>().Inject(new GameModeRequest("map", false)).Execute();
			GameStart.RunFrames(8);

			Dictionary<string, int> preview = StandInServer.Player.MatchPreview;
			Assert.Equal(2, preview["player"]);
			// The player keeps preset 2. The mate and the rival each get one of the other presets,
			// and never the same one.
			Assert.NotEqual(preview["mate"], preview["rival"]);
			Assert.DoesNotContain(2, new[] { preview["mate"], preview["rival"] });
			Assert.Equal("462371314", teams[0].Session.Name);
			Assert.Equal(new byte[] { 7 }, teams[0].Clans["player"].ClanAvatar);
			// The clan rects keep the order player, mate, rival.
			Assert.Equal(new[] { "player", "mate", "rival" }, new List<string>(AvatarAtlases.ClanRects.Keys));
			Assert.Contains("map", StandInServer.Player.TrainingMatches);
			UnityEngine.Object.Destroy(game.Scene);
		}
	}
}
