using System;
using System.Collections.Generic;
using Mothership.Garage.Thumbnail;
using Servers;
using Svelto.Context;
using Svelto.ServiceLayer;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
	/// <summary>
	/// The garage and menu screens as the menu's root joins them, against the stand-in servers
	/// holding the player's garage (Rover: two cubes of type 1 and one of type 2; Hopper).
	/// </summary>
	public class GarageTests : IDisposable
	{
		readonly GameStart game;

		public GarageTests()
		{
			// StandInServer.Player is shared by all tests, so each field a test may change is
			// reset from a fresh record before the game loads it.
			PlayerRecord player = StandInServer.Player, fresh = new PlayerRecord();
			player.Garage = fresh.Garage;
			player.RobotCount = fresh.Garage.Count;
			player.ActiveUploadId = 0;
			player.Balance = 200;
			player.Submissions.Clear();
			player.MaxSubmissions = 3;
			player.CrateCubes = fresh.CrateCubes;
			player.PremiumSeconds = 0;
			player.LevelUp = null;
			player.Thumbnails.Clear();
			// Cleared so assertions on posted sound events see only this test's events.
			Fabric.EventManager.Instance.posted.Clear();
			game = new GameStart();
			GameStart.RunFrames(3);
		}

		public void Dispose()
		{
			UnityEngine.Object.Destroy(game.Scene);
			// Object.Destroy takes effect at the end of a frame, so one frame runs to remove the
			// scene before the next test.
			GameStart.RunFrames(1);
		}

		static T View<T>() where T : Component, new()
		{
			return new GameObject(typeof(T).Name).AddComponent<T>();
		}

		/// <summary>
		/// Binds the trigger, the submission view and the thumbnail camera to the same presenter,
		/// the way the upload screen uses them.
		/// </summary>
		sealed class Upload
		{
			public TriggerUploadView trigger = View<TriggerUploadView>();
			public RobotSubmissionView submission = View<RobotSubmissionView>();
			public ThumbnailCreator camera = View<ThumbnailCreator>();

			public Upload(GameStart game)
			{
				TriggerUploadPresenter presenter = game.Get<TriggerUploadPresenter>();
				presenter.BindTriggerView(trigger);
				presenter.BindSubmissionView(submission);
				presenter.BindThumbnailCreator(camera);
			}

			public void Click()
			{
				// Cleared so a refusal from an earlier click is not read as this click's result.
				trigger.error = null;
				trigger.OnUploadClicked();
				GameStart.RunFrames(3);
			}
		}

		[Fact]
		public void UploadPricesTheRobotWithMarkupFeeAndEarningsAndSubmitsIt()
		{
			Upload upload = new Upload(game);
			upload.Click();

			Assert.Null(upload.trigger.error);
			Assert.Equal("Rover", upload.submission.robotName);
			// The fee is 115 against earnings of 575, a fifth. After confirming, the balance of
			// 200 falls to 85.
			Assert.Equal(575u, upload.submission.earnings);
			Assert.Equal(115u, upload.submission.fee);
			Assert.True(upload.submission.canAfford);
			// The submission shows the texture the thumbnail camera renders into.
			Assert.Same(upload.camera.target, upload.submission.thumbnail);
			// While the camera moves the render is not final; when it stops, a final render
			// follows.
			upload.submission.OnCameraMoved();
			Assert.False(upload.camera.lastRenderFinal);
			upload.submission.OnCameraStopped();
			Assert.True(upload.camera.lastRenderFinal);
			Assert.Contains("462411374", Fabric.EventManager.Instance.posted);

			upload.submission.OnConfirmClicked("Rover", "fast");
			// Input stays blocked from confirming until the server answers.
			Assert.True(game.Get<InputBlockerService>().IsInputBlocked());
			GameStart.RunFrames(3);
			Assert.Equal(new[] { 21 }, StandInServer.Player.Submissions);
			Assert.Equal(85L, StandInServer.Player.Balance);
			Assert.False(game.Get<InputBlockerService>().IsInputBlocked());
		}

		[Fact]
		public void UploadStopsAtAnActiveUploadTheQuotaAnEmptyOrLooseRobotAndCubesOutsideCrates()
		{
			Upload upload = new Upload(game);
			// Server-side changes reach the game only after a garage refresh and two frames.
			StandInServer.Player.ActiveUploadId = 9;
			game.Get<TextEventSource>().RefreshGarage(null);
			GameStart.RunFrames(2);
			upload.Click();
			Assert.Equal("462373940", upload.trigger.error);
			StandInServer.Player.ActiveUploadId = 0;
			game.Get<TextEventSource>().RefreshGarage(null);
			GameStart.RunFrames(2);

			ICubeWorld world = game.Get<ICubeWorld>();
			// An empty world and a robot whose two cubes do not touch are each refused with their
			// own error.
			world.ClearWorld();
			upload.Click();
			Assert.Equal("462371720", upload.trigger.error);
			MachineModel loose = new MachineModel();
			loose.cubes[new Byte3(0, 0, 0)] = new CubeTypeID(1);
			loose.cubes[new Byte3(5, 0, 0)] = new CubeTypeID(1);
			world.SetMachineModel(loose);
			upload.Click();
			Assert.Equal("462371747", upload.trigger.error);

			// CubeRarities is static, so it is cleared before and after this game. Otherwise the
			// rarities of an earlier game would be reused.
			StandInServer.Player.CrateCubes.Remove(2);
			PhotonSessionState.CubeRarities = null;
			GameStart game3 = new GameStart();
			GameStart.RunFrames(3);
			Upload locked = new Upload(game3);
			locked.Click();
			// Rover's single type-2 cube is no longer in the crates, so the dialog lists one Epic
			// cube and the submission never opens.
			CubeReward reward = Assert.Single(game3.Get<LockedCubesDialog>().shown);
			Assert.Equal(Loot.CubeRarity.Epic, reward.Rarity);
			Assert.Equal(1u, reward.Count);
			Assert.Null(locked.submission.robotName);
			PhotonSessionState.CubeRarities = null;
			UnityEngine.Object.Destroy(game3.Scene);
			StandInServer.Player.CrateCubes.Add(2);

			// With three submissions and a quota of 3 the click is refused. Removing one on the
			// server lets the next click through after two frames.
			StandInServer.Player.Submissions.AddRange(new[] { 1, 2, 3 });
			GameStart game2 = new GameStart();
			GameStart.RunFrames(3);
			Upload full = new Upload(game2);
			full.Click();
			Assert.Equal("462373970", full.trigger.error);
			((WebServicesServer)StandInServer.Find("WebServices")).RemoveSubmission(3);
			GameStart.RunFrames(2);
			full.Click();
			Assert.Null(full.trigger.error);
			UnityEngine.Object.Destroy(game2.Scene);
		}

		[Fact]
		public void AnUploadOverTheBalanceCannotBeConfirmedAndARefusedOneShowsAnError()
		{
			// A balance of 114 is one short of the fee of 115, so confirming submits nothing.
			StandInServer.Player.Balance = 114;
			Upload upload = new Upload(game);
			upload.Click();
			Assert.False(upload.submission.canAfford);
			upload.submission.OnConfirmClicked("Rover", "fast");
			GameStart.RunFrames(3);
			Assert.Empty(StandInServer.Player.Submissions);

			// A balance of 115 exactly affords the fee. Robot 21 is already submitted, so the
			// server refuses and the error is logged.
			StandInServer.Player.Balance = 115;
			StandInServer.Player.Submissions.Add(21);
			upload.Click();
			upload.submission.OnConfirmClicked("Rover", "again");
			GameStart.RunFrames(3);
			Assert.Contains(game.Log, line => line.StartsWith("462408711: 462371805 [462407479]"));
		}

		[Fact]
		public void SellingARobotRefreshesTheGarageWithoutItAndTheLastRobotCannotBeSold()
		{
			SellRobotController seller = game.Get<SellRobotController>();
			SellRobotDialog dialog = View<SellRobotDialog>();
			seller.SetDialog(dialog);
			seller.Open(21);
			Assert.True(dialog.gameObject.activeSelf);
			// Selling robot 21 leaves only 22. The garage is refreshed to select 22 in slot 1, and
			// its single cube is loaded.
			dialog.OnSellClicked();
			GameStart.RunFrames(4);

			Assert.False(dialog.gameObject.activeSelf);
			Assert.Equal(new[] { 22u }, StandInServer.Player.Garage.ConvertAll(slot => slot.RobotId));
			Assert.Equal(22u, game.Get<TextEventSource>().GetRobotId());
			Assert.Equal(new List<uint> { 1 }, PhotonSessionState.selectedSlots);
			Assert.Equal(1, game.Get<CubeEventSource>().GetCubeCount());
			Assert.Contains("462358687", game.Log);

			// Selling the last robot is refused: the garage keeps it and input is released again.
			seller.Open(22);
			dialog.OnSellClicked();
			GameStart.RunFrames(4);
			Assert.Single(StandInServer.Player.Garage);
			Assert.Contains("462358700", game.Log);
			Assert.Equal(1, game.Get<CubeEventSource>().GetCubeCount());
			Assert.False(game.Get<InputBlockerService>().IsInputBlocked());

			// Changing screen closes an open sell dialog.
			seller.Open(22);
			game.Get<IGuiScreenManager>().ShowScreen(GuiScreens.Garage);
			Assert.False(dialog.gameObject.activeSelf);
			// With the dialog cleared, a screen change has nothing to close.
			seller.ClearDialog(dialog);
			game.Get<IGuiScreenManager>().ShowScreen(GuiScreens.RobotShop);
		}

		[Fact]
		public void AMachineUploadStoresTheModelInTheSelectedSlotAndTellsItsWaiters()
		{
			MachineModel model = new MachineModel();
			model.cubes[new Byte3(1, 1, 1)] = new CubeTypeID(2);
			MachineStateController controls = new MachineStateController();
			controls.settings.Add(4);
			IMachineUploadTask task = game.Get<IServiceRequestFactory>().Create<IMachineUploadTask, MachineModelHolder>(new MachineModelHolder(model, controls));
			List<bool> waiters = new List<bool>();
			((MachineModelUploadTask)task).WithCallback(waiters.Add);
			UploadResult result = null;
			task.SetAnswer(new ServiceAnswer<UploadResult>(answer => result = answer));
			// The cubes are cleared after the task is created but before it runs, yet the slot
			// still receives the cube. The upload uses the model as it was at creation.
			model.cubes.Clear();
			task.Execute();
			GameStart.RunFrames(2);

			Assert.Equal(21, result.machineId);
			Assert.Equal(0u, result.slot);
			Assert.Equal(new[] { true }, waiters);
			Assert.True(task.isDone);
			PlayerRecord.RobotSlot slot = StandInServer.Player.Garage[0];
			Assert.Equal(PlayerRecord.CubeBytes(1, 1, 1, 2), slot.Cubes);
			Assert.Equal(new[] { 4 }, slot.Controls);
			Assert.Equal(2u, slot.Version);
			Assert.Single(PhotonSessionState.slots[0].machineModel.cubes);

			// With the slot gone the upload fails and the waiter gets false.
			StandInServer.Player.Garage.RemoveAt(0);
			IMachineUploadTask lost = game.Get<IServiceRequestFactory>().Create<IMachineUploadTask, MachineModelHolder>(new MachineModelHolder(model, controls));
			((MachineModelUploadTask)lost).WithCallback(waiters.Add);
			lost.Execute();
			GameStart.RunFrames(2);
			Assert.Equal(new[] { true, false }, waiters);
		}

		[Fact]
		public void AChangedSlotGetsANewThumbnailUploadedAndSavedAndLaterServedFromStorage()
		{
			List<KeyValuePair<UniqueSlotIdentifier, Texture2D>> shown = new List<KeyValuePair<UniqueSlotIdentifier, Texture2D>>();
			GarageThumbnailController thumbnails = game.Get<GarageThumbnailController>();
			thumbnails.SetThumbnailReadyCallback((slot, texture) => shown.Add(new KeyValuePair<UniqueSlotIdentifier, Texture2D>(slot, texture)));
			UniqueSlotIdentifier rover = new UniqueSlotIdentifier(0);
			// An unchanged slot gets no new thumbnail.
			thumbnails.RequestThumbnailUpdate(rover);
			GameStart.RunFrames(2);
			Assert.Empty(shown);

			PlayerRecord.RobotSlot slot = StandInServer.Player.Garage[0];
			// Changing the cubes and raising the version, then refreshing, renders a new 256 by
			// 256 thumbnail. The thumbnail revision becomes 2 and the slot's hash is recorded with
			// it.
			slot.Cubes = PlayerRecord.CubeBytes(0, 0, 0, 1);
			slot.Version++;
			game.Get<TextEventSource>().RefreshGarage(null);
			GameStart.RunFrames(6);

			string key = GarageThumbnailController.GenerateCacheKey("0");
			Assert.Equal(rover.slot, Assert.Single(shown).Key.slot);
			Assert.Equal(new[] { 256, 256 }, StandInServer.Player.Thumbnails[key]);
			Assert.Equal(2u, slot.ThumbnailRevision);
			Assert.Equal(slot.Hash, slot.ThumbnailHash);

			// A later request for the unchanged slot is answered again, with the 256-wide stored
			// image.
			game.Get<TextEventSource>().RefreshGarage(null);
			GameStart.RunFrames(2);
			thumbnails.RequestThumbnailUpdate(rover);
			GameStart.RunFrames(2);
			Assert.Equal(2, shown.Count);
			Assert.Equal(256, shown[1].Value.width);
		}

		[Fact]
		public void ThumbnailCacheKeysMixTheAccountHashWithTheSlot()
		{
			// The key is "Cloud", the first four SHA-1 bytes of the username written as decimal
			// numbers, the slot and "_v3". For bytes 12, 0, 255 and 7 with slot "7" that gives
			// "Cloud1202557_7_v3".
			byte[] hash = System.Security.Cryptography.SHA1.HashData(System.Text.Encoding.UTF8.GetBytes(Authentication.User.Instance().Username));
			Assert.Equal("Cloud" + hash[0] + hash[1] + hash[2] + hash[3] + "_7_v3", GarageThumbnailController.GenerateCacheKey("7"));
		}

		[Fact]
		public void LevelUpShowsTheUnlockedCpuTicksItAndClosesAfterItsAnimation()
		{
			StandInServer.Player.LevelUp = new uint[] { 5, 40, 4 };
			LevelUpScreenController levelUp = game.Get<LevelUpScreenController>();
			LevelUpMothershipWidget widget = View<LevelUpMothershipWidget>();
			widget.gameObject.SetActive(false);
			levelUp.BindWidget(widget);
			levelUp.RequestLevelData();
			Assert.False(levelUp.IsReady());
			GameStart.RunFrames(2);

			IGuiScreenManager screens = game.Get<IGuiScreenManager>();
			Assert.True(levelUp.IsReady());
			Assert.Equal(GuiScreens.LevelUpScreen, screens.GetCurrentScreen());
			Assert.Equal(5u, widget.level);
			Assert.Equal(20u, widget.targetCpu);
			Assert.Equal(40u, widget.unlocked);
			// The shown CPU counts up to the target within twelve frames.
			GameStart.RunFrames(12);
			Assert.Equal(20u, widget.shownCpu);

			// Hiding waits for the closing animation: the level-up screen stays current for some
			// frames and has gone after six.
			screens.HideCurrentScreen();
			Assert.Equal(GuiScreens.LevelUpScreen, screens.GetCurrentScreen());
			GameStart.RunFrames(6);
			Assert.Equal(GuiScreens.None, screens.GetCurrentScreen());
			Assert.False(widget.IsActive());

			// Once shown, the same level-up data does not show the screen again.
			levelUp.RequestLevelData();
			GameStart.RunFrames(2);
			Assert.False(levelUp.TryShowLevelUp());
		}

		[Fact]
		public void LeagueScreenFillsInTheLeagueStatusAndShowsAndHidesWithTheScreen()
		{
			LeagueScreenComponent league = game.Get<LeagueScreenComponent>();
			Mothership.LeagueScreen screen = View<Mothership.LeagueScreen>();
			screen.gameObject.SetActive(false);
			league.SetScreen(screen);
			league.RequestLeagueStatus();
			Assert.False(league.IsReady());
			GameStart.RunFrames(2);

			Assert.True(league.IsReady());
			Assert.Equal(new object[] { 2u, 3u, true }, new object[] { screen.league, screen.stars, screen.hasPlayed });
			Assert.Contains("league 2, stars 3", game.Log);
			IGuiScreenManager screens = game.Get<IGuiScreenManager>();
			screens.ShowScreen(GuiScreens.LeagueScreen);
			Assert.True(league.IsActive());
			screens.HideCurrentScreen();
			Assert.False(screen.IsActive());
		}

		/// <summary>
		/// The premium panel writes to both labels and toggles both objects, so each must be set
		/// before registering.
		/// </summary>
		static Mothership.Recycler.CubeRecycler Recycler()
		{
			Mothership.Recycler.CubeRecycler recycler = View<Mothership.Recycler.CubeRecycler>();
			recycler.gameObject.SetActive(false);
			recycler.PremiumBonusButtonLabel = recycler.gameObject.AddComponent<UILabel>();
			recycler.PremiumBonusActiveLabel = recycler.gameObject.AddComponent<UILabel>();
			recycler.GetPremiumGameObject = new GameObject();
			recycler.HasPremiumGameObject = new GameObject();
			return recycler;
		}

		[Fact]
		public void PremiumBonusPanelShowsTheBonusAndWhetherThePlayerHasPremiumUntilItExpires()
		{
			PremiumBonusScreen premium = game.Get<PremiumBonusScreen>();
			Mothership.Recycler.CubeRecycler recycler = Recycler();
			premium.RegisterRecycler(Mothership.Recycler.ScreenType.Forge, recycler);
			premium.ShowPremiumBonus(Mothership.Recycler.ScreenType.Forge);
			Assert.True(premium.IsShown());
			Assert.True(game.Get<InputBlockerService>().IsInputBlocked());
			GameStart.RunFrames(4);
			Assert.Equal("462373523", recycler.PremiumBonusButtonLabel.text);
			Assert.True(recycler.GetPremiumGameObject.activeSelf);
			Assert.False(recycler.HasPremiumGameObject.activeSelf);
			Assert.False(game.Get<InputBlockerService>().IsInputBlocked());
			premium.HidePremiumBonus();
			Assert.False(premium.IsShown());
			UnityEngine.Object.Destroy(game.Scene);

			// Two seconds of premium show the has-premium object. After 120 frames it has expired
			// and the get-premium object is shown instead.
			StandInServer.Player.PremiumSeconds = 2;
			GameStart paid = new GameStart();
			GameStart.RunFrames(3);
			premium = paid.Get<PremiumBonusScreen>();
			premium.RegisterRecycler(Mothership.Recycler.ScreenType.Recycler, recycler);
			premium.ShowPremiumBonus(Mothership.Recycler.ScreenType.Recycler);
			GameStart.RunFrames(4);
			Assert.True(recycler.HasPremiumGameObject.activeSelf);
			GameStart.RunFrames(120);
			Assert.False(recycler.HasPremiumGameObject.activeSelf);
			Assert.True(recycler.GetPremiumGameObject.activeSelf);
			UnityEngine.Object.Destroy(paid.Scene);
		}

		[Fact]
		public void AFailedPremiumLoadHidesTheLoadingScreen()
		{
			// Restarting the servers while premium data loads makes the load fail, and the input
			// block must still be lifted.
			game.Get<PremiumBonusScreen>().ShowPremiumBonus(Mothership.Recycler.ScreenType.Forge);
			StandInServer.Start();
			GameStart.RunFrames(5);
			Assert.False(game.Get<InputBlockerService>().IsInputBlocked());
		}

		[Fact]
		public void VolumesAreStoredFromTheGroupsOnceThenAppliedClampedAndRaised()
		{
			// With no stored volumes the first initialization stores them from the groups, music
			// 0.3 as "Volume1", and raises the first two volumes.
			PlayerPrefs.DeleteAll();
			VolumeController volumes = game.Root.Container.Inject(new VolumeController());
			GameObject audio = new GameObject();
			Fabric.GroupComponent music = audio.AddComponent<Fabric.GroupComponent>(), effects = audio.AddComponent<Fabric.GroupComponent>(), voice = audio.AddComponent<Fabric.GroupComponent>();
			music.Volume = 0.3f;
			volumes.SetGroups(music, effects, voice);
			List<float> raised = new List<float>();
			game.Get<VolumeChangedEvent>().AddListener((first, second) => raised.AddRange(new[] { first, second }));
			((IWaitForFrameworkInitialization)volumes).OnFrameworkInitialized();
			Assert.Equal(new[] { 0.3f, 1f }, raised);
			Assert.Equal(0.3f, PlayerPrefs.GetFloat("Volume1"));

			// Values are clamped to 0 to 1. Setting raises no event, since only the two
			// initializations appear in the raised list.
			game.Get<IVolumeSettings>().SetVolumes(2f, -1f, 0.5f);
			Assert.Equal(new[] { 1f, 0f, 0.5f }, new[] { music.Volume, effects.Volume, voice.Volume });
			// A second controller applies the stored volumes to new groups instead of reading them
			// from the groups.
			VolumeController again = game.Root.Container.Inject(new VolumeController());
			Fabric.GroupComponent[] groups = { audio.AddComponent<Fabric.GroupComponent>(), audio.AddComponent<Fabric.GroupComponent>(), audio.AddComponent<Fabric.GroupComponent>() };
			again.SetGroups(groups[0], groups[1], groups[2]);
			((IWaitForFrameworkInitialization)again).OnFrameworkInitialized();
			Assert.Equal(new[] { 1f, 0f, 0.5f }, new[] { groups[0].Volume, groups[1].Volume, groups[2].Volume });
			Assert.Equal(new[] { 0.3f, 1f, 1f, 0f }, raised);
			volumes.Release();
		}

		[Fact]
		public void ViewportSerializerWritesSixteenBytesAndReadsThemBack()
		{
			// Four values fit in 16 bytes; a 15-byte input throws EndOfStreamException.
			byte[] bytes = new ViewportSerializer(1, 2, 0.5f, 0.25f).Serialize();
			Assert.Equal(16, bytes.Length);
			ViewportRect read = new ViewportSerializer(bytes).Settings;
			Assert.Equal(new object[] { 1, 2, 0.5f, 0.25f }, new object[] { read.CrateSubscription, read.SpecialEffects, read.MusicVolume, read.SfxVolume });
			Assert.Throws<System.IO.EndOfStreamException>(() => new ViewportSerializer(new byte[15]));
		}

		[Fact]
		public void PauseMenuInTheMenusQuitsThroughTheLobbyCheckAndTakesTheCursor()
		{
			IGuiScreenManager screens = game.Get<IGuiScreenManager>();
			PauseMenuComponent pause = game.Get<PauseMenuComponent>();
			PauseMenuWidgetMothership widget = View<PauseMenuWidgetMothership>();
			widget.gameObject.SetActive(false);
			pause.OnInteraction(widget);
			screens.SetCursorVisible(false);
			screens.ShowScreen(GuiScreens.PauseMenu);
			Assert.Equal(PauseMenuWidgetMothership.PauseMenuStyle.InMenu, widget.style);
			Assert.True(screens.IsInteractive());
			// In the menus, quitting asks for no confirmation.
			pause.OnButtonPressed(ButtonType.QuitGame);
			Assert.False(widget.confirmQuitShown);
			Assert.True(Application.isQuitting);
			pause.OnButtonPressed(ButtonType.ResumeGame);
			Assert.False(widget.IsActive());
			Assert.False(screens.IsInteractive());
		}

		[Fact]
		public void EscapeOpensThePauseMenuClosingTheSocialScreensAndAgainClosesIt()
		{
			IGuiScreenManager screens = game.Get<IGuiScreenManager>();
			GameObject child = new GameObject("Part");
			// A child of the social view hears the CloseSocialScreens message that Escape sends.
			child.transform.parent = game.Scene.GetComponentInChildren<Mothership.GUI.Social.SocialGUIView>().transform;
			PartyPart part = child.AddComponent<PartyPart>();
			Input.PressKey(KeyCode.Escape);
			GameStart.RunFrames(1);
			Assert.Equal(GuiScreens.PauseMenu, screens.GetCurrentScreen());
			Assert.Contains(part.Heard<Mothership.SocialMessage>(), message => message.messageDispatched == Mothership.SocialMessageType.CloseSocialScreens);
			Input.PressKey(KeyCode.Escape);
			GameStart.RunFrames(1);
			Assert.Equal(GuiScreens.None, screens.GetCurrentScreen());
		}

		[Fact]
		public void EachScreenChangeAppliesTheShownScreensHudStyle()
		{
			IGuiScreenManager screens = game.Get<IGuiScreenManager>();
			BattleScreenTests.Listener hud = new BattleScreenTests.Listener();
			game.Get<StatsUpdateRegistry>().AddView(hud);
			screens.ShowScreen(GuiScreens.PauseMenu);
			Assert.Equal(HudStyle.Auto, hud.style);
			screens.HideCurrentScreen();
			Assert.Equal(HudStyle.None, hud.style);
		}

		[Fact]
		public void TheDefaultKeyBindingsPutActions77And35OnLeftControlAndC()
		{
			Dictionary<int, KeyCode> keys = new Dictionary<int, KeyCode>();
			foreach (Rewired.ControllerMap map in Rewired.ReInput.players.GetPlayer(0).controllers.maps.GetAllMaps(Rewired.ControllerType.Keyboard))
				foreach (Rewired.ActionElementMap element in map.AllMaps)
					keys[element.actionId] = element.keyCode;
			Assert.Equal(new[] { KeyCode.LeftControl, KeyCode.C }, new[] { keys[77], keys[35] });
		}

		[Fact]
		public void ResettingProgressClearsStoredSettingsAndRecordsTheReset()
		{
			PlayerPrefs.SetFloat("Volume1", 0.5f);
			BattleStart battle = new BattleStart();
			// The reset removes stored settings such as "Volume1" and then stores "ProgressReset".
			battle.Get<CommandFactory>().Build<ResetProgressCommand>().Execute();
			battle.End();
			Assert.False(PlayerPrefs.HasKey("Volume1"));
			Assert.Equal(1, PlayerPrefs.GetInt("ProgressReset"));
			IUserInputMask menus = game.Get<IUserInputMask>();
			// Blocking the world-switch category with 1 in the menus still leaves it allowed.
			menus.BlockInput(InputMask.UserInputCategory.WorldSwitchingInputAxis, 1);
			Assert.True(menus.IsInputAllowed(InputMask.UserInputCategory.WorldSwitchingInputAxis, 1));
		}
	}

	public class BattleScreenTests
	{
		internal sealed class Listener : IKillStatsListener
		{
			/// <summary>
			/// Starts outside the styles the tests expect, so a view that never got a style cannot
			/// pass as None.
			/// </summary>
			public HudStyle style = (HudStyle)(-1);

			public void SetStyle(HudStyle value)
			{
				style = value;
			}
		}

		[Fact]
		public void InBattleThePauseMenuConfirmsQuittingWeaponSwitchesSoundAndHudStylesReachTheViews()
		{
			BattleStart battle = new BattleStart();
			IGuiScreenManager screens = battle.Get<IGuiScreenManager>();
			screens.ShowScreen(GuiScreens.PauseMenu);
			PauseMenuComponent pause = battle.Get<PauseMenuComponent>();
			Assert.Equal(TopBarStyle.OffScreen, pause.GetTopBarStyle());
			// In battle, quitting opens a confirmation and the pause menu stays active.
			pause.OnButtonPressed(ButtonType.QuitGame);
			Assert.True(pause.IsActive());
			pause.OnButtonPressed(ButtonType.Cancel);
			pause.OnButtonPressed(ButtonType.ResumeGame);
			Assert.False(pause.IsActive());
			Assert.Equal(GuiScreens.None, screens.GetCurrentScreen());

			WeaponSwitchNotifier switches = battle.Get<WeaponSwitchNotifier>();
			switches.SwitchWeapon(1, new NonActivatableItemDescriptor(ItemCategory.RailGun, ItemSize.Small));
			// An unknown category posts the laser switch event.
			switches.SwitchWeapon(1, new NonActivatableItemDescriptor((ItemCategory)99, ItemSize.Small));
			Assert.Equal(new[] { "WeaponSwitch_Rail", "WeaponSwitch_Laser" }, Fabric.EventManager.Instance.posted.GetRange(Fabric.EventManager.Instance.posted.Count - 2, 2));

			StatsUpdateRegistry styles = battle.Get<StatsUpdateRegistry>();
			Listener first = new Listener(), second = new Listener();
			// A view added to the registry gets the current style at once. A removed view keeps
			// the last style it got.
			styles.AddView(first);
			Assert.Equal(HudStyle.None, first.style);
			styles.ApplyStyle(HudStyle.Auto);
			styles.AddView(second);
			styles.RemoveView(first);
			styles.ApplyStyle(HudStyle.None);
			Assert.Equal(new[] { HudStyle.Auto, HudStyle.None }, new[] { first.style, second.style });
			battle.End();
		}
	}
}
