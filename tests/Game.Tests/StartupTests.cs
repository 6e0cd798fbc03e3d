using System;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
	public class StartupTests
	{
		[Fact]
		public void StartupSequenceRunsToItsEndForAReturningPlayer()
		{
			GameStart game = new GameStart();
			game.RunUntilStarted(200);

			Assert.True(game.Root.IsStartupDone);
			Assert.Equal(ShortCutMode.AllShortCuts, KeyboardShortcuts.Mode);
			Assert.True(KeyboardShortcuts.ShortcutsLive);
			ITutorialScreenController tutorial = game.Get<ITutorialScreenController>();
			Assert.True(tutorial.IsTutorialCompleted());
			Assert.False(tutorial.IsTutorialActive());
			Assert.Contains("462377941", game.Log);
			Assert.Contains("462363373", game.Log);
			Assert.Contains("462347917", game.Log);
			UnityEngine.Object.Destroy(game.Scene);
		}

		[Fact]
		public void StartupDataLoaderHandsTheServersStartupDataOn()
		{
			GameStart game = new GameStart();
			StartupDataLoader loader = game.Get<StartupDataLoader>();
			GameStart.RunFrames(1);
			// After one frame the load is still in flight; five more frames are enough for the
			// answer.
			Assert.True(loader.IsLoading());
			GameStart.RunFrames(5);

			Assert.False(loader.IsLoading());
			Assert.True(loader.IsReady());
			Assert.Equal("returning", StartupState.StartupConfig);
			UnityEngine.Object.Destroy(game.Scene);
		}

		[Fact]
		public void StartupLoggerStopsListeningWhenTheFrameworkIsDestroyed()
		{
			GameStart game = new GameStart();
			game.RunUntilStarted(200);
			UnityEngine.Object.Destroy(game.Scene);
			// The log is cleared after the scene is destroyed, so any entry from the raised event
			// would come from a listener that outlived the framework.
			game.Log.Clear();

			game.Get<ServiceLifetimeManager>().RaiseServicesStarted();

			Assert.DoesNotContain("462363373", game.Log);
		}

		[Fact]
		public void PreReleaseGateIsClosedAfterItsCutoffByTheServerClock()
		{
			// With no stored preference, the gate has to decide by the server clock.
			PlayerPrefs.DeleteAll();
			GameStart game = new GameStart();
			PreReleaseGate gate = game.Get<PreReleaseGate>();
			GameStart.RunFrames(5);

			Assert.False(gate.IsBeforeCutoff());
			UnityEngine.Object.Destroy(game.Scene);
		}

		sealed class UnknownOperationRequest : WebServiceRequest<int>
		{
			public UnknownOperationRequest() : base("title", "body", 1)
			{
			}

			protected override byte GetOperationCode()
			{
				// The server does not know this operation code, so the request fails with
				// UnknownOperation.
				return 200;
			}

			protected override int ParseResponse(ExitGames.Client.Photon.OperationResponse response)
			{
				return 1;
			}
		}

		[Fact]
		public void AWebServiceRequestTheServerRefusesReachesTheFailureCallback()
		{
			bool succeeded = false;
			Svelto.ServiceLayer.ServiceBehaviour failure = null;
			new UnknownOperationRequest().SetAnswer(new Svelto.ServiceLayer.ServiceAnswer<int>(value => succeeded = true, behaviour => failure = behaviour)).Execute();
			GameStart.RunFrames(3);

			Assert.False(succeeded);
			// The failure carries the request's own title together with the server's error code.
			Assert.Equal("title", failure.errorTitle);
			Assert.Equal(Servers.StandInServer.UnknownOperation, failure.errorCode);
		}

		[Fact]
		public void PreReleaseGateTakesAStoredPreferenceWithoutAskingTheServer()
		{
			PlayerPrefs.DeleteAll();
			// A stored preference decides the gate as soon as it is built, before any frame runs.
			PlayerPrefs.SetInt("462393369", 1);
			GameStart game = new GameStart();
			Assert.True(game.Get<PreReleaseGate>().IsBeforeCutoff());
			UnityEngine.Object.Destroy(game.Scene);
			PlayerPrefs.DeleteAll();
		}
	}
}
