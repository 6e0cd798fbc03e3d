using System;
using System.Collections.Generic;
using Mothership.GUI.Social;
using Servers;
using Svelto.ServiceLayer;
using Svelto.SignalChain;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
	/// <summary>
	/// Hears what the party panel sends its parts.
	/// </summary>
	sealed class PartyPart : MonoBehaviour, IChainListener
	{
		public readonly List<object> heard = new List<object>();

		public void Listen(object message)
		{
			heard.Add(message);
		}

		/// <summary>
		/// Returns only the recorded messages of type T, in arrival order. Tests read [0] as the
		/// first reply after the list was last cleared.
		/// </summary>
		public List<T> Heard<T>()
		{
			return heard.FindAll(message => message is T).ConvertAll(message => (T)message);
		}
	}

	public class PartyTests : IDisposable
	{
		readonly SocialServer server;
		GameStart game;
		PartyGUIView panel;
		PartyPart part;

		/// <summary>
		/// ClanCache fields are static and outlive each test. They are reset here so no platoon or
		/// invite carries over.
		/// </summary>
		public PartyTests()
		{
			StandInServer.Start();
			GameStart.RunFrames(2);
			ClanCache.sharedCache = new ClanStatusUpdate();
			ClanCache.platoonInvite = null;
			server = (SocialServer)StandInServer.Find("Social");
		}

		/// <summary>
		/// Not run from the constructor, so each test can shape the server's platoons before the
		/// panel reads them. The frame before the lookup lets the scene build. The four frames
		/// after it let the panel's first messages reach the listener.
		/// </summary>
		void Start()
		{
			game = new GameStart();
			GameStart.RunFrames(1);
			panel = game.Scene.GetComponentInChildren<PartyGUIView>();
			GameObject child = new GameObject("Part");
			// The listener must be a child of the panel to receive what the panel sends its parts.
			child.transform.parent = panel.transform;
			part = child.AddComponent<PartyPart>();
			GameStart.RunFrames(4);
		}

		public void Dispose()
		{
			UnityEngine.Object.Destroy(game.Scene);
		}

		void Send(object message)
		{
			// Clearing first makes Heard<T>()[0] the panel's reply to this message alone.
			part.heard.Clear();
			panel.Listen(message);
			GameStart.RunFrames(6);
		}

		[Fact]
		public void ThePanelFillsTheSlotsInJoinOrderAndShowsOnlyOnScreensWithAStyle()
		{
			server.FormPlatoon("player", "rival", "mate");
			Start();
			List<PartyMemberSlot> slots = part.Heard<PartyMemberSlot>();
			// The player gets no slot. The others fill the slots in join order, and the rest of
			// the four slots hold empty strings.
			Assert.Equal(new[] { "rival", "mate", string.Empty, string.Empty }, slots.ConvertAll(slot => slot.playerName));
			Assert.False(slots[0].isLeader);
			Assert.False(part.Heard<PartyQueueStateMessage>()[0].partyQueued);

			IGuiScreenManager screens = game.Get<IGuiScreenManager>();
			screens.ShowScreen(GuiScreens.Garage);
			Assert.True(panel.gameObject.activeSelf);
			Assert.Equal(-400, panel.panelBounds.bottomAnchor.absolute);
			screens.ShowScreen(GuiScreens.PauseMenu);
			Assert.False(panel.gameObject.activeSelf);
			screens.ShowScreen(GuiScreens.Garage);
			// With input blocked, showing a screen leaves the panel hidden.
			screens.SetInputBlocked(true);
			screens.ShowScreen(GuiScreens.CubeDepot);
			Assert.False(panel.gameObject.activeSelf);
			screens.SetInputBlocked(false);

			ReadyStates[] states = { new ReadyStates("b", ReadyStates.ReadyState.Ready, null, null, 0), new ReadyStates("a", ReadyStates.ReadyState.Ready, null, null, 0), new ReadyStates("c", ReadyStates.ReadyState.InQueue, null, null, 0) };
			// Entries sort by state before name. The InQueue entry comes ahead of both Ready ones,
			// and those are ordered by name.
			Array.Sort(states);
			Assert.Equal("c a b", string.Join(" ", Array.ConvertAll(states, state => state.Name)));
		}

		[Fact]
		public void ReadyAndUnreadyQueueThePlayerAndFailOutsideAPlatoon()
		{
			Start();
			Send(new ReadyToggledMessage(true));
			Assert.Contains(game.Log, line => line == ":  [462405065]");
			Assert.NotEmpty(part.Heard<PartyRefreshMessage>());

			server.FormPlatoon("mate", "player");
			Send(new ReadyToggledMessage(true));
			Assert.Equal(ReadyStates.ReadyState.InQueue, server["mate"].Platoon.Find("player").Status);
			Send(new ReadyToggledMessage(false));
			Assert.Equal(ReadyStates.ReadyState.Ready, server["mate"].Platoon.Find("player").Status);
		}

		[Fact]
		public void InvitesAreCheckedAgainstThePlatoonAndAFullPlatoonIsRefused()
		{
			Start();
			// The padded name is trimmed, so "scout" is found as invited.
			Send(new InvitePlayerMessage(" scout "));
			Assert.Contains("Toast: 462380569", game.Log);
			Assert.Null(part.Heard<InviteResultMessage>()[0].error);
			Assert.Equal(ReadyStates.ReadyState.Invited, server["player"].Platoon.Find("scout").Status);

			Send(new InvitePlayerMessage(" "));
			Assert.Equal("STR_SOCIAL_REASON_INVALID_USERNAME", part.Heard<InviteResultMessage>()[0].error);

			foreach (string name in new[] { "a", "b", "c" })
			{
				server.AddPlayer(name);
				Send(new InvitePlayerMessage(name));
			}
			server.AddPlayer("d");
			Send(new InvitePlayerMessage("d"));
			Assert.Equal("STR_SOCIAL_REASON_PLATOON_IS_FULL", part.Heard<InviteResultMessage>()[0].error);
			// Invited members count toward the limit: player, scout, a, b and c make five, and "d"
			// is refused.
			Assert.Equal(5, server["player"].Platoon.Members.Count);
		}

		[Fact]
		public void MenusFollowTheSlotAndTheLeaderRemovesOthersButNotThemself()
		{
			server.FormPlatoon("player", "mate");
			server.InviteToPlatoon("player", "rival");
			Start();
			UIWidget widget = panel.panelBounds;
			// Before any screen with a panel is shown, clicks open no menu.
			Send(new PartySlotClickedMessage(-1, string.Empty, widget));
			Assert.Empty(part.Heard<ShowPartyMenuMessage>());
			game.Get<IGuiScreenManager>().ShowScreen(GuiScreens.Garage);

			Send(new PartySlotClickedMessage(-1, string.Empty, widget));
			Assert.Equal(PartyPopupMenuItems.LeaveParty | PartyPopupMenuItems.ChangeAvatar, part.Heard<ShowPartyMenuMessage>()[0].items);
			Send(new PartySlotClickedMessage(1, "rival", widget));
			Assert.Equal(PartyPopupMenuItems.CancelPendingInvitation, part.Heard<ShowPartyMenuMessage>()[0].items);
			Send(new PartySlotClickedMessage(2, string.Empty, widget));
			Assert.Same(widget, part.Heard<InviteSlotClickedMessage>()[0].widget);

			Send(new PartyMenuSelectedMessage(PartyPopupMenuItems.CancelPendingInvitation, "rival"));
			Assert.Null(server["rival"].PartyInvite);
			// The leader removing themself is refused with the same logged line as readying
			// outside a platoon.
			Send(new PartyMenuSelectedMessage(PartyPopupMenuItems.RemoveFromParty, "player"));
			Assert.Contains(game.Log, line => line == ":  [462405065]");
			Send(new PartyMenuSelectedMessage(PartyPopupMenuItems.LeaveParty, string.Empty));
			Assert.Null(server["player"].Platoon);
			// Leaving a two-member platoon leaves neither player in one.
			Assert.Null(server["mate"].Platoon);
		}

		[Fact]
		public void TheSlotsFollowMembersJoiningAndLeavingAndThePlayersOwnInviteRemovalAndLeaving()
		{
			server.FormPlatoon("player", "mate");
			server.InviteToPlatoon("player", "rival");
			Start();
			// Keeps only the last four slot messages, which are the most recent refresh.
			Func<List<string>> slots = () => part.Heard<PartyMemberSlot>().ConvertAll(slot => slot.playerName).GetRange(part.Heard<PartyMemberSlot>().Count - 4, 4);
			part.heard.Clear();
			server.AcceptPlatoonInvite("rival");
			server.LeavePlatoon("mate");
			GameStart.RunFrames(3);
			Assert.Equal(new[] { "rival", string.Empty, string.Empty, string.Empty }, slots());

			Send(new InvitePlayerMessage("scout"));
			Assert.Contains("scout", slots());
			Send(new PartyMenuSelectedMessage(PartyPopupMenuItems.RemoveFromParty, "scout"));
			Assert.Equal(new[] { "rival", string.Empty, string.Empty, string.Empty }, slots());
			Send(new PartyMenuSelectedMessage(PartyPopupMenuItems.LeaveParty, string.Empty));
			Assert.Equal(new[] { string.Empty, string.Empty, string.Empty, string.Empty }, slots());
		}

		[Fact]
		public void ADisbandedPlatoonClearsTheSlotsOnlyWhenItIsTheCachedOne()
		{
			server.FormPlatoon("mate", "player", "scout");
			Start();
			Assert.Equal("mate", ClanCache.sharedCache.GetName());

			// Moves the player to another platoon on the server alone, so the client's cache still
			// names the earlier one.
			server["player"].Platoon = null;
			server.FormPlatoon("rival", "player");
			part.heard.Clear();
			server.LeavePlatoon("rival");
			GameStart.RunFrames(3);
			Assert.Equal("mate", ClanCache.sharedCache.GetName());
			// Disbanding a platoon the client has not cached neither clears the cache nor resends
			// slots.
			Assert.Empty(part.Heard<PartyMemberSlot>());

			server.FormPlatoon("mate", "player");
			server.LeavePlatoon("mate");
			GameStart.RunFrames(3);
			Assert.False(ClanCache.sharedCache.IsValid());
			Assert.Equal(4, part.Heard<PartyMemberSlot>().FindAll(slot => slot.playerName == string.Empty).Count);
		}

		[Fact]
		public void APendingPlatoonInviteIsShownAtStartAndWhenOneArrives()
		{
			server.InviteToPlatoon("rival", "player");
			Start();
			PartyStatusMessage status = part.Heard<PartyStatusMessage>()[0];
			Assert.Equal("rival", status.mode);
			Assert.Equal(ReadyStates.ReadyState.Invited, status.state);
			// The mode carries the inviter's name.
			Assert.Equal(2, status.details);

			part.heard.Clear();
			server.InviteToPlatoon("mate", "player");
			GameStart.RunFrames(3);
			Assert.Equal("mate", part.Heard<PartyStatusMessage>()[0].mode);
			Assert.Contains("Toast: strPartyInviteReceived", game.Log);

			server.FormPlatoon("player", "mate");
			server.InviteToPlatoon("player", "scout");
			part.heard.Clear();
			server.AcceptPlatoonInvite("scout");
			GameStart.RunFrames(3);
			Assert.NotEmpty(part.Heard<PartyRefreshMessage>());
		}
	}
}
