using System;
using System.Collections.Generic;
using Mothership;
using Mothership.GUI.Clan;
using Mothership.GUI.Social;
using Robocraft.GUI;
using Servers;
using Svelto.DataStructures;
using Svelto.ServiceLayer;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
	/// <summary>
	/// Every test starts a fresh game, and Dispose destroys its scene.
	/// </summary>
	public class ClanTests : IDisposable
	{
		readonly GameStart game;
		readonly SocialServer server;
		readonly YourClanView clan;

		public ClanTests()
		{
			StandInServer.Start();
			GameStart.RunFrames(2);
			// The clan cache is static and outlives the game, so it is cleared before the game is
			// built. Otherwise a clan cached by an earlier test would be shown.
			ClanCache.currentClan = ClanCache.lastClan = null;
			ClanCache.membersByName = null;
			ClanCache.members = null;
			game = new GameStart();
			GameStart.RunFrames(3);
			server = (SocialServer)StandInServer.Find("Social");
			clan = game.Scene.GetComponentInChildren<YourClanView>();
		}

		public void Dispose()
		{
			UnityEngine.Object.Destroy(game.Scene);
		}

		GameObject Find(string name)
		{
			return Find(clan.transform, name);
		}

		/// <summary>
		/// Depth-first search by name, where the first match in child order wins.
		/// </summary>
		static GameObject Find(Transform parent, string name)
		{
			foreach (Transform child in parent.children)
			{
				if (child.name == name)
					return child.gameObject;
				GameObject found = Find(child, name);
				// The cast to object compares plain references, skipping Unity's overloaded
				// equality that reports destroyed objects as null.
				if ((object)found != null)
					return found;
			}
			return null;
		}

		static void Click(GameObject button)
		{
			button.GetComponent<ButtonView>().Call("OnClick");
			// Six frames let the requests the click starts get their answers.
			GameStart.RunFrames(6);
		}

		void Show(string clanName)
		{
			clan.Listen(new SocialMessage(SocialMessageType.ConfigureYourClanData, clanName, null));
			GameStart.RunFrames(8);
		}

		PopUpController Answer
		{
			// The pop-up's controller is private, so it is read through reflection to check the
			// message text.
			get { return (PopUpController)typeof(PopUpView).GetField("_controller", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(Find("462400073").GetComponent<PopUpView>()); }
		}

		[Fact]
		public void TheOwnClanShowsItsMembersTheButtonsOfTheRankAndPlatoonInvitesForOnlineMates()
		{
			// An empty name shows the player's own clan.
			Show(string.Empty);
			Assert.Equal("462371074", clan.ClanName);
			Assert.True(Find("462369558").activeSelf);
			Assert.False(Find("462369572").activeSelf);
			Assert.Equal(2, clan.members.GetItemCount());
			MemberItemView mate = clan.members.GetItem<MemberItemView>(0);
			Assert.Equal(ClanRole.Leader, mate.Member.GetRank());
			// Only the other member gets an enabled invite; the second item's invite stays off.
			Assert.True(mate.inviteEnabled);
			Assert.False(clan.members.GetItem<MemberItemView>(1).inviteEnabled);
			Assert.Equal(2, clan.stats.onlineCount);

			clan.Listen(new GenericComponentMessage(MessageType.ButtonWithinListClicked, string.Empty, string.Empty, new MessageDataContainer(new ListButtonMessages.ListButtonPayload("462379908", "mate"))));
			GameStart.RunFrames(6);
			Assert.Contains("Toast: strClanJoined", game.Log);
			Assert.NotNull(server["mate"].PartyInvite);
			// Once a party invite has been received, the invite buttons turn off.
			clan.Listen(new SocialReceivedPartyInviteMessage(true));
			Assert.False(mate.inviteEnabled);

			// Viewing a clan by name shows neither of the two buttons checked above.
			Show("closed");
			Assert.False(Find("462369572").activeSelf);
			Assert.False(Find("462369558").activeSelf);
			Assert.Equal(SocialServiceLayer.ClanType.Closed, clan.settings.clanType.UnpackData<SocialServiceLayer.ClanType>());
		}

		[Fact]
		public void OwnAndNamedClansAreCachedAndAnUnknownNameFails()
		{
			IServiceRequestFactory factory = game.Get<IServiceRequestFactory>();
			ClanDataResponse own = null;
			factory.Create<IRequestHandler2>().SetAnswer(new ServiceAnswer<ClanDataResponse>(answer => own = answer)).Execute();
			GameStart.RunFrames(3);
			server.GetClan("462371074").Description = "changed";
			IRequestHandler2 cached = factory.Create<IRequestHandler2>();
			ClanDataResponse again = null;
			cached.SetAnswer(new ServiceAnswer<ClanDataResponse>(answer => again = answer)).Execute();
			// The second request is answered from the cache at once, with no frames run, so the
			// server-side change is not seen yet.
			Assert.Equal(string.Empty, again.ClanInfo.ClanDescription);
			Assert.True(cached.isDone);
			IRequestHandler2 reset = factory.Create<IRequestHandler2>();
			// Forcing a refresh goes to the server again and picks up the change.
			reset.SetForceRefresh(true);
			reset.SetAnswer(new ServiceAnswer<ClanDataResponse>(answer => again = answer)).Execute();
			GameStart.RunFrames(3);
			Assert.Equal("changed", again.ClanInfo.ClanDescription);
			Assert.Equal(2, own.Members.Length);

			ClanDataResponse named = null;
			// The name lookup ignores case, so "CLOSED" finds "closed".
			factory.Create<AnotherClanRequest, string>("CLOSED").SetAnswer(new ServiceAnswer<ClanDataResponse>(answer => named = answer)).Execute();
			GameStart.RunFrames(3);
			Assert.Equal("rival", Assert.Single(named.Members).PlayerName);
			List<ServiceBehaviour> failures = new List<ServiceBehaviour>();
			factory.Create<AnotherClanRequest, string>("nowhere").SetAnswer(new ServiceAnswer<ClanDataResponse>(answer => named = null, failures.Add)).Execute();
			GameStart.RunFrames(3);
			Assert.Equal((int)SocialErrorReason.STR_SOCIAL_REASON_CLAN_NOT_FOUND, failures[0].errorCode);
			// A failed lookup leaves the last fetched clan in the cache.
			Assert.Equal("closed", ClanCache.lastClan.ClanName);
		}

		[Fact]
		public void LeavingAfterConfirmingMovesToClanCreationAndTheLastLeaderHandsTheClanOn()
		{
			server.MakeFriends("player", "scout");
			// With the player alone at rank two, leaving passes that rank to the remaining member.
			server.GetClan("462371074").Ranks["mate"] = 1;
			server.GetClan("462371074").Ranks["player"] = 2;
			Show(string.Empty);
			Click(Find("462369558"));
			Assert.True(Find(ClanGUIStrings.LEAVE_CONFIRMATION_DIALOG).activeSelf);
			// Cancelling the first confirmation closes the dialog without leaving.
			Click(Find("462369600"));
			Assert.False(Find(ClanGUIStrings.LEAVE_CONFIRMATION_DIALOG).activeSelf);
			Click(Find("462369558"));
			Click(Find("462369660"));

			Assert.Null(server["player"].Clan);
			Assert.Equal(2, server.GetClan("462371074").Ranks["mate"]);
			Assert.Equal(ClanSectionType.CreateClan, game.Get<SocialNavigator>().SelectedSection);
			Assert.Null(ClanCache.currentClan);
			Assert.False(Find("462369558").activeSelf);

			// A second leave is refused because the player is no longer in a clan.
			game.Get<IServiceRequestFactory>().Create<LeaveClanRequest>().SetAnswer(new ServiceAnswer(() => { }, failure => game.Log.Add("refused " + failure.errorCode))).Execute();
			GameStart.RunFrames(3);
			Assert.Contains("refused " + (int)SocialErrorReason.STR_SOCIAL_REASON_USER_NOT_IN_CLAN, game.Log);
		}

		[Fact]
		public void RemovalFromTheClanClearsTheClanThePanelShows()
		{
			Show(string.Empty);
			// The server removes the player on its own. Showing the panel again then gives an
			// empty clan name.
			server.RemoveFromClan("462371074", "player");
			GameStart.RunFrames(3);
			Show(string.Empty);
			Assert.Equal(string.Empty, clan.ClanName);
		}

		[Fact]
		public void JoiningNeedsAnInviteToAClosedClanAndAClanIsCreatedFromTheCreatePopup()
		{
			server.RemoveFromClan("462371074", "player");
			GameStart.RunFrames(3);
			Show("closed");
			Assert.False(Find("462369572").activeSelf);
			// Joining a closed clan without an invite opens a pop-up with the refusal text.
			clan.Listen(new GenericComponentMessage(MessageType.ButtonClicked, "462369572", string.Empty));
			GameStart.RunFrames(6);
			Assert.True(Find("462400073").activeSelf);
			Assert.Equal("462369519", Answer.text);

			server.GetClan("closed").Invited.Add("player");
			clan.Listen(new GenericComponentMessage(MessageType.ButtonClicked, "462369572", string.Empty));
			GameStart.RunFrames(8);
			Assert.Equal("closed", server["player"].Clan);
			Assert.Equal("closed", clan.ClanName);

			server.RemoveFromClan("closed", "player");
			GameStart.RunFrames(3);
			GameObject create = Find("462379589");
			Assert.True(create.activeSelf);
			Find(create.transform, "ClanNameField").GetComponent<UIInput>().Type("462371074");
			UIPopupList types = Find(create.transform, ClanGUIStrings.YourClan.CLAN_TYPE_POPUP_LIST).GetComponent<UIPopupList>();
			// Items hold the type names and item data holds the values, so the entry is found by
			// label and selected by its data.
			types.Select(types.itemData[types.items.IndexOf(SocialServiceLayer.ClanType.Closed.ToString())]);
			Click(Find(create.transform, "462379589Button"));
			Assert.Contains(game.Log, line => line.StartsWith(": " + SocialErrorReason.STR_SOCIAL_REASON_CLAN_ALREADY_EXISTS));

			Click(Find("462369587"));
			Find(create.transform, "ClanNameField").GetComponent<UIInput>().Type("fresh");
			Click(Find(create.transform, "462379589Button"));
			Assert.Equal("fresh", server["player"].Clan);
			// The closed type chosen before the failed attempt is still selected for this one.
			Assert.True(server.GetClan("fresh").Closed);
			Assert.Equal("462418192", Answer.text);
		}

		[Fact]
		public void MemberActionsFollowRanksAndTheServerRefusesALowerRank()
		{
			Show(string.Empty);
			MemberActionHandler actions = game.Get<MemberActionHandler>();
			clan.Listen(new GenericComponentMessage(MessageType.ButtonWithinListClicked, string.Empty, string.Empty, new MessageDataContainer(new ListButtonMessages.ListButtonPayload("remove", "mate"))));
			// At the player's rank no actions are offered, yet choosing Remove still asks the
			// server, which refuses.
			Assert.Empty(actions.actions);
			actions.Choose(ClanMemberAction.Remove);
			GameStart.RunFrames(3);
			Assert.Contains(game.Log, line => line.Contains(SocialErrorReason.STR_SOCIAL_REASON_CLAN_RANK_TOO_LOW.ToString()));

			server.GetClan("462371074").Ranks["mate"] = 1;
			server.GetClan("462371074").Ranks["player"] = 2;
			// The cache is cleared so the panel reloads the clan with the new ranks.
			ClanCache.currentClan = null;
			Show(string.Empty);
			clan.Listen(new GenericComponentMessage(MessageType.ButtonWithinListClicked, string.Empty, string.Empty, new MessageDataContainer(new ListButtonMessages.ListButtonPayload("remove", "mate"))));
			Assert.Equal(new[] { ClanMemberAction.Promote, ClanMemberAction.Demote, ClanMemberAction.Remove }, actions.actions);
			actions.Choose(ClanMemberAction.Remove);
			GameStart.RunFrames(8);
			Assert.Equal(new[] { "player" }, server.GetClan("462371074").Members);
			Assert.Equal(1, clan.members.GetItemCount());
		}

		[Fact]
		public void AvatarAndClanAtlasesAreLaidOutInAGridByPlayer()
		{
			Assert.Equal(new[] { "player", "mate", "rival" }, new List<string>(AvatarAtlases.AvatarRects.Keys));
			Assert.Equal(256, AvatarAtlases.Avatars.width);
			// Each image fills a half-by-half cell of the 256-wide atlas, so 128 pixels. "mate",
			// the second key, sits at x 0.5 in the first row.
			Assert.Equal(new Rect(0.5f, 0f, 0.5f, 0.5f), AvatarAtlases.AvatarRects["mate"]);

			Assert.Equal(new[] { "player", "mate", "rival" }, new List<string>(AvatarAtlases.ClanRects.Keys));
			Assert.Equal(new Rect(0.5f, 0f, 0.5f, 0.5f), AvatarAtlases.ClanRects["mate"]);
		}
	}
}
