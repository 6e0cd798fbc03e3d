using System;
using System.Collections.Generic;
using Mothership.GUI.Social;
using Robocraft.GUI;
using Servers;
using Svelto.ServiceLayer;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
	public class FriendTests : IDisposable
	{
		readonly GameStart game;
		readonly IServiceRequestFactory factory;
		readonly SocialServer server;

		public FriendTests()
		{
			StandInServer.Start();
			GameStart.RunFrames(2);
			// ClanCache is static, so a friend list or platoon invite cached by an earlier test
			// would be served here unless cleared before the game is built.
			ClanCache.FriendEntries = null;
			ClanCache.platoonInvite = null;
			game = new GameStart();
			GameStart.RunFrames(3);
			factory = game.Get<IServiceRequestFactory>();
			server = (SocialServer)StandInServer.Find("Social");
		}

		public void Dispose()
		{
			UnityEngine.Object.Destroy(game.Scene);
		}

		/// <summary>
		/// Runs the request and three frames so the answer can arrive. The value stays default when
		/// only the failure callback fires. That callback adds to the list it is given, so pass a
		/// list whenever the request can fail.
		/// </summary>
		static T Answer<T>(IAnswerOnComplete<T> request, List<ServiceBehaviour> failures = null)
		{
			T value = default(T);
			request.SetAnswer(new ServiceAnswer<T>(answer => value = answer, failure => failures.Add(failure))).Execute();
			GameStart.RunFrames(3);
			return value;
		}

		/// <summary>
		/// Without forceRefresh a cached list is returned as it stands: after the server gains a
		/// friend, the count stays 2 until a forced request returns 3.
		/// </summary>
		ConfigResponse FriendList(LoginManagerViewModel held, bool forceRefresh = false)
		{
			ConfigRequest request = factory.Create<ConfigRequest>();
			request.Inject(new ServiceRequestData(0, held));
			request.SetForceRefresh(forceRefresh);
			return Answer(request);
		}

		[Fact]
		public void TheFriendListComesWithAvatarsAndInvitesIsCachedWhenCompleteAndMergesHeldPages()
		{
			ClanCache.FriendEntries = null;
			ConfigResponse list = FriendList(new LoginManagerViewModel());
			Friend mate = list.friends[0];
			Assert.Equal(new[] { "mate", "rival" }, new[] { mate.Name, list.friends[1].Name });
			Assert.Equal(FriendInviteStatus.Accepted, mate.InviteStatus);
			Assert.Equal(FriendInviteStatus.InvitePending, list.friends[1].InviteStatus);
			Assert.True(mate.PlayerData.isLocalFile);
			Assert.Equal(new byte[] { 1, 2, 3 }, mate.MatchData.image);
			Assert.False(list.liveData);
			// The cache holds the same Friend instances the answer carries, so changing one
			// changes both.
			Assert.Same(ClanCache.FriendEntries[0], mate);

			server.MakeFriends("player", "scout");
			Assert.Equal(2, FriendList(new LoginManagerViewModel()).friends.Count);
			Assert.Equal(3, FriendList(new LoginManagerViewModel(), true).friends.Count);

			// A held page is merged with the server's list: "old" plus the three server friends
			// gives 4.
			LoginManagerViewModel held = new LoginManagerViewModel();
			held.friends.Add(new Friend("old", FriendInviteStatus.Accepted));
			ClanCache.FriendEntries = null;
			Assert.Equal(4, FriendList(held).friends.Count);

			// Two inputs make the request fail: a held total of 9 that the result does not match,
			// and a held "mate" the server also sends. A failed answer has an empty list and
			// leaves the cache null.
			held.totalCount = 9;
			ClanCache.FriendEntries = null;
			ConfigResponse otherTotal = FriendList(held);
			held.totalCount = 0;
			held.friends.Add(new Friend("mate", FriendInviteStatus.Accepted));
			ConfigResponse twice = FriendList(held);
			Assert.True(otherTotal.error && twice.error);
			Assert.Empty(twice.friends);
			Assert.Null(ClanCache.FriendEntries);
		}

		[Fact]
		public void InvitingByNicknameMergesThePlayerIntoTheCachedListAndRefusesUnknownNames()
		{
			FriendList(new LoginManagerViewModel());
			// With a list cached, the invitee is appended as a third entry with status Unknown,
			// and the server records the invite as sent.
			IList<Friend> merged = Answer(factory.Create<IFriendInviteRequest, string>("scout"));
			Assert.Equal("scout", merged[2].Name);
			Assert.Equal(FriendInviteStatus.Unknown, merged[2].InviteStatus);
			Assert.Contains("scout", server["player"].InvitesSent);

			// Inviting someone already listed adds no entry; that entry's status becomes
			// InviteSent.
			merged = Answer(factory.Create<IFriendInviteRequest, string>("mate"));
			Assert.Equal(3, merged.Count);
			Assert.Equal(FriendInviteStatus.InviteSent, merged[0].InviteStatus);
			Assert.Contains("462336064", game.Log);

			List<ServiceBehaviour> failures = new List<ServiceBehaviour>();
			// An unknown name answers null, reports USER_DOES_NOT_EXIST and leaves the cached list
			// unchanged.
			Assert.Null(Answer(factory.Create<IFriendInviteRequest, string>("nobody"), failures));
			Assert.Equal((int)SocialErrorReason.STR_SOCIAL_REASON_USER_DOES_NOT_EXIST, failures[0].errorCode);
			Assert.Equal(3, ClanCache.FriendEntries.Count);

			// With no cached list the answer is given twice: null first, then the fetched list of
			// three.
			ClanCache.FriendEntries = null;
			List<IList<Friend>> answers = new List<IList<Friend>>();
			factory.Create<IFriendInviteRequest, string>("mate").SetAnswer(new ServiceAnswer<IList<Friend>>(answers.Add)).Execute();
			GameStart.RunFrames(4);
			Assert.Null(answers[0]);
			Assert.Equal(3, answers[1].Count);
		}

		[Fact]
		public void TheFriendsBoxCountsFriendsAlertsOnPendingInvitesAndRecountsWhenAFriendLeaves()
		{
			NotificationsBoxView box = game.Scene.GetComponentInChildren<NotificationsBoxView>();
			Assert.Equal(1, box.itemCount);
			Assert.True(box.alertShown);
			Assert.Contains("136", Fabric.EventManager.Instance.posted);

			// A friend removed on the server is dropped from the cache within three frames,
			// without a new request.
			server.RemoveFriend("scout", "player");
			GameStart.RunFrames(3);
			Assert.Equal(2, ClanCache.FriendEntries.Count);

			server.RemoveFriend("mate", "player");
			GameStart.RunFrames(3);
			Assert.Equal("rival", Assert.Single(ClanCache.FriendEntries).Name);
			// With only the pending "rival" left, the box counts 0 items.
			Assert.Equal(0, box.itemCount);
		}

		[Fact]
		public void AFriendInviteReachesTheCachedListAndTurnsTheFriendsBoxAlertOn()
		{
			NotificationsBoxView box = game.Scene.GetComponentInChildren<NotificationsBoxView>();
			// Once no pending invite remains the alert is off; a new invite arriving as
			// InvitePending turns it back on.
			server.RemoveFriend("rival", "player");
			GameStart.RunFrames(3);
			Assert.False(box.alertShown);

			server.AddPlayer("ace");
			server.InviteFriend("ace", "player");
			GameStart.RunFrames(3);
			Assert.Equal(FriendInviteStatus.InvitePending, ClanCache.FriendEntries.Find(friend => friend.Name == "ace").InviteStatus);
			Assert.True(box.alertShown);
		}

		[Fact]
		public void IgnoringAPlayerWhoseInviteIsPendingNeedsNoConfirmingAndMakesNoFriend()
		{
			// "undo" on a player whose invite is pending ignores at once with no popup. Ignored
			// names are stored upper case.
			game.Get<PartyInviteChannel>().RunCommand("undo rival");
			GameStart.RunFrames(6);
			Assert.Contains("RIVAL", server["player"].Ignored);
			Assert.DoesNotContain("rival", server["player"].Friends);
		}

		[Fact]
		public void ChatCommandsIgnoreAndUnignorePlayersAndAFriendIsIgnoredOnlyAfterConfirming()
		{
			PartyInviteChannel chat = game.Get<PartyInviteChannel>();
			// "undo" with no name is refused; words after the name do not stop the command.
			Assert.False(chat.RunCommand("undo"));
			Assert.True(chat.RunCommand("undo scout spam"));
			GameStart.RunFrames(6);
			Assert.Contains("SCOUT", server["player"].Ignored);
			Assert.Contains("462395915", game.Log);
			chat.RunCommand("462396249");
			Assert.Contains("system_message.worldchat.get_ignored_list SCOUT", game.Log);

			// Ignoring is case-insensitive, so "Scout" counts as already ignored. Self and unknown
			// names are refused.
			chat.RunCommand("undo Scout");
			chat.RunCommand("undo PLAYER");
			chat.RunCommand("undo nobody");
			GameStart.RunFrames(6);
			Assert.Contains("Already ignored player", game.Log);
			Assert.Contains("Cannot ignore self", game.Log);
			Assert.Contains("STR_SOCIAL_REASON_USER_DOES_NOT_EXIST", game.Log);

			chat.RunCommand("forget scout");
			GameStart.RunFrames(3);
			chat.RunCommand("forget scout");
			Assert.Contains("Player removed", game.Log);
			Assert.Contains("Not ignoring player", game.Log);

			// Ignoring an accepted friend waits for the popup button; nothing is stored before it.
			chat.RunCommand("undo mate");
			GameStart.RunFrames(6);
			Assert.DoesNotContain("MATE", server["player"].Ignored);
			((PopupFactory)game.Get<IPopupFactory>()).current.onButton();
			GameStart.RunFrames(6);
			Assert.Contains("MATE", server["player"].Ignored);
		}

		[Fact]
		public void TheFriendScreenOpensFromTheSocialBarClosesOnAClickOutsideAndFollowsTheWindowHeight()
		{
			SocialGUIView social = game.Scene.GetComponentInChildren<SocialGUIView>();
			FriendScreen screen = game.Scene.GetComponentInChildren<FriendScreen>();
			IGuiScreenManager screens = game.Get<IGuiScreenManager>();
			// While the screen is open, every shortcut except Escape stays active. Clicking
			// outside restores all shortcuts.
			social.Listen(new GenericComponentMessage(MessageType.ButtonClicked, "FRIENDS_LIST_FROM_SOCIAL", string.Empty));
			Assert.True(screen.IsActive());
			Assert.Equal(ShortCutMode.AllExceptEsc, screens.GetShortCutMode());

			// A click over the screen itself keeps it open.
			UICamera.hoveredObject = screen.gameObject;
			Input.PressMouseButton(0);
			GameStart.RunFrames(1);
			Assert.True(screen.IsActive());
			UICamera.hoveredObject = null;
			Input.PressMouseButton(0);
			GameStart.RunFrames(1);
			Assert.False(screen.IsActive());
			Assert.Equal(ShortCutMode.AllShortCuts, screens.GetShortCutMode());

			// A window 720 high minimizes the screen and 1080 restores it.
			Screen.height = 720;
			GameStart.RunFrames(1);
			Assert.True(screen.minimized);
			Screen.height = 1080;
			GameStart.RunFrames(1);
			Assert.False(screen.minimized);
		}

		[Fact]
		public void SocialSignalsBecomeToastsAndAnInviteCodeInvitesIntoThePlatoon()
		{
			server.InviteFriend("scout", "player");
			// Because "rival" has already invited "scout" to a platoon, inviting "scout" fails
			// with INVITEE_ALREADY_IN_PLATOON. Inviting "player" fails as self.
			server.InviteToPlatoon("rival", "scout");
			PartyInviteChannel chat = game.Get<PartyInviteChannel>();
			chat.RunCommand("SocialGUIModule mate");
			chat.RunCommand("SocialGUIModule player");
			GameStart.RunFrames(6);
			chat.RunCommand("SocialGUIModule scout");
			GameStart.RunFrames(6);

			Assert.Contains("Toast: YouHaveNewFriendRequestFrom", game.Log);
			Assert.Contains("Toast: strClanJoined", game.Log);
			Assert.Equal(ReadyStates.ReadyState.Invited, server["mate"].PartyInvite.Find("mate").Status);
			Assert.Contains("Toast: STR_SOCIAL_REASON_USER_IS_SELF", game.Log);
			Assert.Contains("Toast: STR_SOCIAL_REASON_INVITEE_ALREADY_IN_PLATOON", game.Log);

			server.InviteToPlatoon("rival", "player");
			GameStart.RunFrames(3);
			Assert.Contains("Toast: strPartyInviteReceived", game.Log);
		}
	}
}
