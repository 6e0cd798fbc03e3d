using System;
using System.Collections.Generic;
using System.IO;
using Servers;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
	/// <summary>
	/// Each test builds its own game and destroys its scene at the end; files written to the
	/// resources folder are deleted by the test that wrote them, so later tests load the shipped
	/// lists.
	/// </summary>
	public class ChatTests
	{
		/// <summary>
		/// Starts the game against fresh servers, with the chat's channel lists loaded.
		/// </summary>
		static GameStart StartWithChat()
		{
			// The servers get two frames to come up before the game is built, and the five frames
			// after let the startup requests finish. Without them the clan and platoon channels
			// would not yet be loaded when this returns.
			StandInServer.Start();
			GameStart.RunFrames(2);
			GameStart game = new GameStart();
			GameStart.RunFrames(5);
			return game;
		}

		static ChatFilterView NewFilterView()
		{
			GameObject view = new GameObject("filter");
			ChatFilterView filter = view.AddComponent<ChatFilterView>();
			// The popup list is attached by hand because the presenter writes its items and item
			// data into it.
			filter.popupList = view.AddComponent<UIPopupList>();
			return filter;
		}

		static ChatChannel Join(ChannelRegistry registry, string name, ComponentRef type, string password)
		{
			ChatChannel joined = null;
			// Joining answers through the callback only after frames run, so the result is read
			// after two frames; it stays null when the join is refused.
			registry.JoinChannel(name, type, password, channel => joined = channel);
			GameStart.RunFrames(2);
			return joined;
		}

		[Fact]
		public void TheChatLoadsThePlayersChannelsAtStartAndTheFilterListsEveryChannelJoined()
		{
			GameStart game = StartWithChat();
			ChannelRegistry registry = game.Get<ChannelRegistry>();
			ChatFilterView view = NewFilterView();
			game.Get<ChatFilterPresenter>().SetView(view);

			Assert.Equal("462371074", registry.GetClanChannel().GetName());
			Assert.Equal("platoon", registry.GetPlatoonChannel().GetName());
			ChatChannel general = Join(registry, "general", ComponentRef.Public, null);
			// Clan, platoon and general make three. The no-filter entry in the popup is not a
			// channel.
			Assert.Equal(3, registry.GetChannelCount());
			Assert.Same(general, registry.FindChannel("general"));
			// The popup lists the no-filter entry first, then the channels in join order. Item
			// data holds each channel's name, and null for the no-filter entry.
			Assert.Equal(new[] { "462408058", "462371074", "platoon", "general" }, view.popupList.items);
			Assert.Equal(new object[] { null, "462371074", "platoon", "general" }, view.popupList.itemData);
			UnityEngine.Object.Destroy(game.Scene);
		}

		[Fact]
		public void JoiningAChannelTwiceIsRefusedForPublicOnesAndReplacesTheEntryForOthers()
		{
			GameStart game = StartWithChat();
			ChannelRegistry registry = game.Get<ChannelRegistry>();
			Join(registry, "general", ComponentRef.Public, null);

			// Names match without regard to case, so "GENERAL" is the channel already joined; it
			// is refused and the error is logged.
			Assert.Null(Join(registry, "GENERAL", ComponentRef.Public, null));
			Assert.Contains("CHANNEL_ALREADY_CREATED_ERROR", game.Log);
			IChatChannel clan = registry.FindClanChannel();
			// A non-public channel can be joined again. The new object replaces the entry, so the
			// count stays at three.
			Assert.NotNull(Join(registry, "462371074", ComponentRef.Clan, null));
			Assert.NotSame(clan, registry.FindClanChannel());
			Assert.Equal(3, registry.GetChannelCount());
			UnityEngine.Object.Destroy(game.Scene);
		}

		[Fact]
		public void ACustomChannelAsksForItsPasswordAndRefusedJoinsShowTheirReason()
		{
			GameStart game = StartWithChat();
			ChannelRegistry registry = game.Get<ChannelRegistry>();

			// A wrong password, then none. The error lines come in the same order as these
			// attempts.
			Assert.Null(Join(registry, "builders", ComponentRef.Custom, "bricks"));
			Assert.Null(Join(registry, "builders", ComponentRef.Custom, null));
			Assert.Null(Join(registry, "nowhere", ComponentRef.Public, null));
			Assert.Equal(new[] { "INCORRECT_PASSWORD_ERROR", "CHANNEL_PASSWORD_REQUIRED_ERROR", "CHANNEL_DOES_NOT_EXIST_ERROR" }, game.Log.FindAll(line => line.EndsWith("_ERROR")));
			// Only the right password joins. Clan, platoon and builders make three.
			Assert.Equal(ComponentRef.Custom, Join(registry, "builders", ComponentRef.Custom, "cubes").GetChannelType());
			Assert.Equal(3, registry.GetChannelCount());
			UnityEngine.Object.Destroy(game.Scene);
		}

		[Fact]
		public void ACreatedCustomChannelIsJoinedAndListedButANameInUseIsRefused()
		{
			GameStart game = StartWithChat();
			ChannelRegistry registry = game.Get<ChannelRegistry>();
			ChatChannel created = null;
			registry.JoinCustomChannel("mine", "secret", channel => created = channel);
			// This name is already in use, so this callback must never run.
			registry.JoinCustomChannel("builders", "other", channel => Assert.Fail("joined"));
			GameStart.RunFrames(2);

			Assert.Equal("mine", created.GetKey());
			Assert.Contains("462408547", game.Log);
			// A second game against the same servers finds the created channel, so the server
			// keeps it for the player.
			GameStart game2 = StartAgainWithSameServers();
			ChannelRegistry reloaded = game2.Get<ChannelRegistry>();
			Assert.Equal(ComponentRef.Custom, reloaded.FindChannel("mine").GetChannelType());
			Assert.Equal(3, reloaded.GetChannelCount());
			UnityEngine.Object.Destroy(game.Scene);
			UnityEngine.Object.Destroy(game2.Scene);
		}

		/// <summary>
		/// Unlike StartWithChat, this does not restart the servers, so whatever the earlier game
		/// stored on them is still there.
		/// </summary>
		static GameStart StartAgainWithSameServers()
		{
			GameStart game = new GameStart();
			GameStart.RunFrames(5);
			return game;
		}

		[Fact]
		public void LeavingDropsTheChannelOnceTheServerAgreesAndAChannelYouAreNotInStays()
		{
			GameStart game = StartWithChat();
			ChannelRegistry registry = game.Get<ChannelRegistry>();
			IChatChannel platoon = registry.FindPlatoonChannel();
			// This channel exists only in the registry and was never joined on the server.
			ChatChannel stray = registry.CreateChannel("battle", ComponentRef.Battle);

			registry.LeaveChannel(platoon);
			registry.LeaveChannel(stray);
			// Leaving waits for the server's answer, so nothing is dropped yet.
			Assert.Equal(3, registry.GetChannelCount());
			GameStart.RunFrames(2);

			Assert.Null(registry.FindPlatoonChannel());
			// The channel never joined on the server stays, keyed by type and name as
			// "Battle:battle".
			Assert.Same(stray, registry.FindChannel("Battle:battle"));
			// Get throws where Find returns null.
			Assert.Throws<Exception>(() => registry.GetPlatoonChannel());
			Assert.Contains(":  [462405065]", game.Log);
			UnityEngine.Object.Destroy(game.Scene);
		}

		[Fact]
		public void CyclingWalksTheConnectedChannelsAndWrapsInTheDirectionWalked()
		{
			GameStart game = StartWithChat();
			ChannelRegistry registry = game.Get<ChannelRegistry>();
			IChatChannel clan = registry.FindClanChannel();
			IChatChannel platoon = registry.FindPlatoonChannel();
			// Registered without a join, "mine" stays disconnected, and cycling skips it.
			registry.RegisterChannel("mine");
			IChatChannel general = Join(registry, "general", ComponentRef.Public, null);

			// The third argument picks the direction. Walking forward goes clan, platoon, general,
			// then wraps back to clan.
			Assert.Same(platoon, registry.FindNextChannel(clan, false, true));
			Assert.Same(general, registry.FindNextChannel(platoon, false, true));
			Assert.Same(clan, registry.FindNextChannel(general, false, true));
			// Walking backward from clan wraps to the last connected channel.
			Assert.Same(general, registry.FindNextChannel(clan, false, false));
			Assert.Same(clan, registry.FindNextChannel(platoon, false, false));
			Assert.True(registry.HasChannel("mine"));
			Assert.True(registry.FindChannel("mine").IsDisconected());

			registry.RemoveChannel(platoon);
			registry.RemoveChannel(general);
			// With one connected channel left, walking from it returns the same channel.
			Assert.Same(clan, registry.FindNextChannel(clan, false, true));
			Assert.Same(clan, registry.GetFirstAvailableChannel());
			registry.RemoveChannel(registry.FindChannel("mine"));
			// With true as the second argument and no other channel left, the call returns null
			// instead of the channel itself.
			Assert.Null(registry.FindNextChannel(clan, true, true));
			UnityEngine.Object.Destroy(game.Scene);
		}

		[Fact]
		public void PickingInTheChatFilterRelaysTheChannelOrTheClearedFilterAndShowsIt()
		{
			GameObject stale;
			// Filter objects left by earlier tests are removed first, so the lookup below finds
			// the one this game creates.
			while ((stale = GameObject.Find("ChatFilter")) != null)
				UnityEngine.Object.Destroy(stale);
			GameStart game = StartWithChat();
			ChatFilterView view = GameObject.Find("ChatFilter").GetComponent<ChatFilterView>();
			List<ScreenMessage> relayed = new List<ScreenMessage>();
			view.Dispatched += relayed.Add;

			view.popupList.Select("462371074");
			Assert.Equal("462371074", view.popupList.value);
			// Selecting null falls back to the no-filter entry, and its label is shown.
			view.popupList.Select(null);
			Assert.Equal("462408058", view.popupList.value);
			ChatFilterPresenter presenter = game.Get<ChatFilterPresenter>();
			presenter.HandleCommand(new ScreenMessage(ScreenMessage.ScreenAction.DisableFilter, null));
			Assert.False(view.popupList.enabled);
			presenter.HandleCommand(new ScreenMessage(ScreenMessage.ScreenAction.EnableFilter, null));
			Assert.True(view.popupList.enabled);

			Assert.Equal(ScreenMessage.ScreenAction.FilterSelected, relayed[0].GetAction());
			Assert.Equal("462371074", relayed[0].GetText());
			Assert.Equal(ScreenMessage.ScreenAction.FilterCleared, relayed[1].GetAction());
			Assert.Null(relayed[1].GetText());

			// Three items: the no-filter entry plus the clan and platoon channels, the same list
			// the game's own presenter showed.
			ChatFilterPresenter unsourced = new ChatFilterPresenter();
			unsourced.SetView(view);
			unsourced.HandleCommand(new ScreenMessage(ScreenMessage.ScreenAction.RefreshFilters, null));
			Assert.Equal(3, view.popupList.items.Count);
			UnityEngine.Object.Destroy(game.Scene);
		}

		[Fact]
		public void TheRunningMenusLoadTheShippedProfanityListsOfTheCurrentLanguage()
		{
			GameStart game = new GameStart();
			GameStart.RunFrames(1);
			ProfanityFilter filter = game.Get<ProfanityFilter>();
			Assert.True(filter.IsInitialized());
			// The shipped lists catch digit substitution and an inserted dot. Each masked input
			// character becomes one tilde, so "d.arn" gives five.
			Assert.Equal("what the ~~~~, ~~~~~", filter.Filter("what the h3ck, d.arn"));
			UnityEngine.Object.Destroy(game.Scene);
		}

		static string ListFile(string language, string kind)
		{
			// The file name is the prefix, then the language, the kind, the language again, and
			// ".txt".
			return Path.Combine(Resources.Folder, "462362759" + language + kind + language + ".txt");
		}

		static void WriteLists(string language, string words, string rules, string deleted)
		{
			File.WriteAllText(ListFile(language, "462362805"), words);
			File.WriteAllText(ListFile(language, "462362799"), rules);
			File.WriteAllText(ListFile(language, "462362786"), deleted);
		}

		static void DeleteLists(string language)
		{
			foreach (string kind in new[] { "462362805", "462362799", "462362786" })
				File.Delete(ListFile(language, kind));
		}

		[Fact]
		public void TheProfanityFilterMasksListedWordsThroughRepeatsSubstitutionsSkippedCharactersAndWildcards()
		{
			GameStart game = new GameStart();
			GameStart.RunFrames(1);
			ProfanityFilter filter = game.Get<ProfanityFilter>();
			// Words may be split by newline, comma or a leading space. "4 a" lets 4 stand for a,
			// and "." is a character skipped inside a word.
			WriteLists("en", "cat\n ass,dog", "4 a\n", ".\n");
			filter.LoadRules("en");

			Assert.Equal("my ~~~ ~~~", filter.Filter("my Cat dog"));
			// Repeats, substitutions, skipped dots and wildcard characters are all masked, one
			// tilde per input character: "caaat" gives five.
			Assert.Equal("~~~~~ ~~~ ~~~~~ ~~~ ~~~~", filter.Filter("caaat c4t c.a.t c*t c**t"));
			// A run made only of wildcard characters is left as it is.
			Assert.Equal("***", filter.Filter("***"));
			// A listed word inside "bobcats" is masked, but the one inside "classic" is not.
			Assert.Equal("bob~~~s ~~~ classic", filter.Filter("bobcats ass classic"));
			game.Get<LocalizationSettings>().SetFilterActive(false);
			// The localization setting switches filtering off for every call until it is switched
			// back on.
			Assert.Equal("my cat", filter.Filter("my cat"));
			game.Get<LocalizationSettings>().SetFilterActive(true);
			Assert.Equal("my ~~~", filter.Filter("my cat"));
			DeleteLists("en");
			UnityEngine.Object.Destroy(game.Scene);
		}

		[Fact]
		public void TheProfanityFilterReadsTheRedirectedLanguageAndPassesTextThroughWithoutItsLists()
		{
			GameStart game = new GameStart();
			GameStart.RunFrames(1);
			ProfanityFilter filter = game.Get<ProfanityFilter>();
			WriteLists("462362997", "dog", string.Empty, string.Empty);
			// Lists are read under a different language name than the one passed, so the name is
			// redirected before the files are read.
			filter.LoadRules("462407860");
			Assert.Equal("~~~", filter.Filter("dog"));

			// A language without lists still leaves the filter initialized. It logs a line and
			// passes text through unchanged.
			filter.LoadRules("xx");
			Assert.True(filter.IsInitialized());
			Assert.Contains("462362824", game.Log);
			Assert.Equal("dog", filter.Filter("dog"));
			DeleteLists("462362997");
			UnityEngine.Object.Destroy(game.Scene);
		}

		[Fact]
		public void ChatLinesStartWithTheirColourCode()
		{
			Assert.Equal("[ffffff]hello", new ColouredText("hello").ToString());
			Assert.Equal("[ffcc00]waves", new ChatMessage("waves").ToString());
			Assert.False(new ChatMessage("waves").__nb2e31f55c8c9050693caed30());
		}

		[Fact]
		public void AStringDataContainerKeepsOnlyAStringAndOtherTypesClearIt()
		{
			// A non-string argument to PackData clears the held string. Reading as another type
			// returns that type's default and clears the string too.
			StringDataContainer container = new StringDataContainer("http://localhost/");
			Assert.Equal("http://localhost/", container.UnpackData<string>());
			Assert.Equal(0, container.UnpackData<int>());
			Assert.Equal(string.Empty, container.UnpackData<string>());
			container.PackData("a");
			container.PackData(5);
			Assert.Equal(string.Empty, container.UnpackData<string>());
		}
	}
}
