/*
 * Drives the social panel: it shows or hides the view along with the HUD, turns social service
 * signals into toasts and party-invite indicator updates, and handles invite codes for joining a
 * clan. SetView must run before the screen listener fires and before OnFrameworkInitialized, which
 * builds the signal chain on the view's transform. OnFrameworkInitialized opens the subscriptions
 * and checks for a pending party invite, and OnFrameworkDestroyed unregisters the invite callback
 * and disposes the subscriptions. listingFriend and listingClan record which full social screens
 * are open, and UpdateInputState uses them to decide what Escape does.
 */
using Authentication;
using Mothership;
using Mothership.GUI.Social;
using Robocraft.GUI;
using Svelto.Context;
using Svelto.IoC;
using Svelto.ServiceLayer;
using Svelto.SignalChain;
using System;
using UnityEngine;

internal sealed class SocialViewController : IWaitForFrameworkDestruction, IWaitForFrameworkInitialization, IDependencyInjectable
{
	SocialGUIView socialGUIView;
	/// <summary>
	/// Set when the friends screen is maximized and cleared on FriendScreenClosed; listingClan
	/// follows the clan screen the same way.
	/// </summary>
	bool listingFriend;
	bool listingClan;
	DataSubscriptions socialSubscriptions;
	SignalChain socialGUIMessageChain;
	InputBlockerService screenManager;
	LoadingScreenController loadingIndicator;
	ServiceRequestFactory socialServiceFactory;
	CommandFactory commandFactory;
	IDataProvider socialServiceLocator;
	PartyInviteChannel partyInviteChannel;

	[Inject]
	internal InputBlockerService ScreenManagerProvider
	{
		private get { return screenManager; }
		set { screenManager = value; }
	}

	[Inject]
	internal LoadingScreenController LoadingIndicatorProvider
	{
		private get { return loadingIndicator; }
		set { loadingIndicator = value; }
	}

	[Inject]
	internal ServiceRequestFactory SocialServiceFactoryProvider
	{
		private get { return socialServiceFactory; }
		set { socialServiceFactory = value; }
	}

	[Inject]
	internal CommandFactory CommandFactoryProvider
	{
		private get { return commandFactory; }
		set { commandFactory = value; }
	}

	[Inject]
	internal IDataProvider SocialServiceLocatorProvider
	{
		private get { return socialServiceLocator; }
		set { socialServiceLocator = value; }
	}

	[Inject]
	internal PartyInviteChannel PartyInviteChannelProvider
	{
		private get { return partyInviteChannel; }
		set { partyInviteChannel = value; }
	}

	public void OnDependenciesInjected()
	{
		ScreenManagerProvider.AddScreenChangedListener(delegate
		{
			// In both branches the message is broadcast while the view's GameObject is active: it
			// is enabled before the enabled message is sent and disabled after the disabled one.
			if (ScreenManagerProvider.IsHudVisible())
			{
				socialGUIView.gameObject.SetActive(true);
				socialGUIView.DeepBroadcast(new SocialMessage(SocialMessageType.SocialViewEnabled, string.Empty, null));
			}
			else
			{
				socialGUIView.DeepBroadcast(new SocialMessage(SocialMessageType.SocialViewDisabled, string.Empty, null));
				socialGUIView.gameObject.SetActive(false);
			}
		});
		// Registers the invite-code handler. It is unregistered under the same "SocialGUIModule"
		// key in OnFrameworkDestroyed.
		PartyInviteChannelProvider.RegisterInterfaceCallback("SocialGUIModule", PartyInviteChannel.ChannelSettings.ChannelMode.Initialization, StringTableBase<StringTable>.Instance.GetString("FriendGUITextSceneInit"), new Func<string, bool>(joinClanByInviteCode), 1, int.MaxValue);
	}

	public void OnFrameworkInitialized()
	{
		// The chain is rooted at the view's transform, so SetView must already have run; the
		// party-invite indicator messages below all go through it.
		socialGUIMessageChain = new SignalChain(socialGUIView.transform);

		socialSubscriptions = SocialServiceLocatorProvider.GetData();
		// ClanStateSignal has two subscribers: this one toasts for any user reported OK and ready,
		// while friendStatusChanged clears the invite indicator for the local user.
		socialSubscriptions.Subscribe<ClanStateSignal, string, PlayerSlotPair>(delegate (string username, PlayerSlotPair status)
		{
			if (status.ResultCode == EServiceOpResponseCodes.ServiceOpCallResultOK && status.OnlineStatus == ReadyStates.ReadyState.Ready)
			{
				var message = StringTableBase<StringTable>.Instance.GetString("UserIsOnlineOnlyEnabledInviteLobby").Replace("{USERNAME}", username);
				CommandFactoryProvider.Build<ToastPopup>().SetMessage(message).Execute();
			}
		}, null);

		socialSubscriptions.Subscribe<ClanErrorSignal, string, ReadyStates.ReadyState>(clanErrorReceived, null);

		socialSubscriptions.Subscribe<FriendRequestSignal, string>(delegate (string userFrom)
		{
			string message = string.Empty;
			// A request sent under the local user's own name gets a separate message instead of
			// the name-filled one.
			if (userFrom != User.Instance().Username)
			{
				message = StringTableBase<StringTable>.Instance.GetString("YouHaveNewFriendRequestFrom").Replace("{USERNAME}", userFrom);
			}
			else
			{
				message = StringTableBase<StringTable>.Instance.GetString("strFriendRequestSelf");
			}
			CommandFactoryProvider.Build<ToastPopup>().SetMessage(message).Execute();
		}, null);

		socialSubscriptions.Subscribe<PartyLeftSignal>(delegate
		{
			CommandFactoryProvider.Build<ToastPopup>().SetMessage(StringTableBase<StringTable>.Instance.GetString("strPartyLeft")).Execute();
		}, null);

		socialSubscriptions.Subscribe<PartyUpdatedEvent, PartyStatus>(partyUpdated, null);

		socialSubscriptions.Subscribe<FriendAddedSignal, string>(delegate (string userFrom)
		{
			// The name comparison ignores case, and the indicator is cleared only when the added
			// friend is someone else.
			if (userFrom.Equals(User.Instance().Username, StringComparison.InvariantCultureIgnoreCase) == false)
				socialGUIMessageChain.DeepBroadcast<SocialReceivedPartyInviteMessage>(new SocialReceivedPartyInviteMessage(false));
		}, null);

		socialSubscriptions.Subscribe<ClanStateSignal, string, PlayerSlotPair>(friendStatusChanged, null);
		// Runs after the chain is built, because its answer broadcasts through
		// socialGUIMessageChain.
		checkPartyInvite();
	}

	public void OnFrameworkDestroyed()
	{
		// Uses the same key as the registration, so the invite callback is removed before the
		// subscriptions are disposed.
		PartyInviteChannelProvider.UnregisterInterfaceCallback("SocialGUIModule");

		socialSubscriptions.Dispose();
	}

	public void RegisterListeners(IContextNotifer enterSceneNotifier)
	{
		enterSceneNotifier.AddFrameworkInitializationListener(this);
		enterSceneNotifier.AddFrameworkDestructionListener(this);
	}

	public void SetView(SocialGUIView view)
	{
		socialGUIView = view;
	}

	#region Event Listeners

	/// <summary>
	/// Dispatches on the runtime type of the message, and only the first matching type is handled.
	/// </summary>
	public void OnSocialMessage(object message)
	{
		if (message is GenericComponentMessage)
		{
			GenericComponentMessage genericMessage = message as GenericComponentMessage;
			if (genericMessage.Message == MessageType.ButtonClicked)
			{
				if (genericMessage.Originator == "CLAN_LIST_FROM_SOCIAL")
				{
					listingClan = true;
					socialGUIView.DeepBroadcast(new SocialMessage(SocialMessageType.MaximizeClanScreen, string.Empty, null));
				}
				if (genericMessage.Originator == "FRIENDS_LIST_FROM_SOCIAL")
				{
					listingFriend = true;
					socialGUIView.DeepBroadcast(new SocialMessage(SocialMessageType.MaximizeFriendScreen, string.Empty, null));
				}
			}
		}
		else if (message is ScreenMessage)
		{
			if (((ScreenMessage)message).GetAction() == ScreenMessage.ScreenAction.EscMenuOpened)
			{
				socialGUIView.DeepBroadcast(new SocialMessage(SocialMessageType.CloseSocialScreens, "escape", null));
			}
		}
		else if (message is SocialMessage)
		{
			SocialMessage socialMessage = message as SocialMessage;
			// Joining, leaving or creating a clan refreshes the clan summary; the close
			// notifications only clear the listing flags.
			if (socialMessage.messageDispatched == SocialMessageType.ClanJoined || socialMessage.messageDispatched == SocialMessageType.ClanLeft || socialMessage.messageDispatched == SocialMessageType.ClanCreated)
			{
				socialGUIView.DeepBroadcast(new GenericComponentMessage(MessageType.RefreshData, "SocialGUIView", "FriendGUIClanSummary"));
			}
			else if (socialMessage.messageDispatched == SocialMessageType.ClanScreenClosed)
				listingClan = false;
			else if (socialMessage.messageDispatched == SocialMessageType.FriendScreenClosed)
				listingFriend = false;
		}
		else if (message is InviteMessage)
		{
			var inviteMessage = message as InviteMessage;
			// Invite codes arriving as messages go through the same path as typed codes.
			joinClanByInviteCode(inviteMessage.GetInviteCode());
		}
	}
	#endregion

	internal void UpdateInputState()
	{
		if (Input.GetMouseButtonDown(0))
		{
			// A click with nothing hovered, or on an object outside the view's parent hierarchy,
			// counts as a click outside the social panel.
			GameObject hoveredObject = UICamera.hoveredObject;
			if (hoveredObject == null || !SocialTextUtility.IsParentOf(this.socialGUIView.transform.parent, hoveredObject.transform))
			{
				socialGUIView.DeepBroadcast(new SocialMessage(SocialMessageType.ClickedOutsideSocial, string.Empty, null));
			}
		}
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			// Escape closes an open friends or clan screen first and toggles the escape menu only
			// when neither is open; ModalCloseMessage is sent in both cases.
			if (listingFriend || listingClan)
			{
				socialGUIView.DeepBroadcast(new SocialMessage(SocialMessageType.CloseSocialScreens, "escape", null));
			}
			else
			{
				socialGUIView.DeepBroadcast(new ScreenMessage(ScreenMessage.ScreenAction.ToggleEscMenu, null));
			}
			socialGUIView.DeepBroadcast(new ModalCloseMessage());
		}
	}

	#region Private Methods

	/// <summary>
	/// Returns true on every path, including a failed name check; this is the callback registered
	/// with the invite channel in OnDependenciesInjected.
	/// </summary>
	private bool joinClanByInviteCode(string inviteCode)
	{
		string errorMessage;

		// inviteCode is passed by ref, so whatever value ValidateName leaves in it is what the
		// request and the later messages use.
		if (!SocialTextUtility.ValidateName(ref inviteCode, out errorMessage))
		{
			CommandFactoryProvider.Build<ToastPopup>().SetMessage(errorMessage).Execute();
			return true;
		}

		// The loading indicator shown here is hidden on each outcome: request error, rejected
		// invite, join success or join failure.
		LoadingIndicatorProvider.Show(StringTableBase<StringTable>.Instance.GetString("strJoiningClan"));
		((IServiceRequestFactory)SocialServiceFactoryProvider).Create<SocialInviteRequest>().SetAnswer(new ServiceAnswer<ClanStatusUpdate>(status =>
		{
			joinClanIfInviteValid(status, inviteCode);
		}, error =>
		{
			LoadingIndicatorProvider.Hide();
			ErrorReporter.Report(error);
		})).Execute();

		return true;
	}

	void joinClanIfInviteValid(ClanStatusUpdate status, string inviteCode)
	{
		string errorMessage;
		// A nonzero result rejects the invite and toasts the returned message; zero sends the join
		// request for the same code.
		if (SocialTextUtility.ValidateInvite(status, inviteCode, out errorMessage) != 0)
		{
			LoadingIndicatorProvider.Hide();
			CommandFactoryProvider.Build<ToastPopup>().SetMessage(errorMessage).Execute();
		}
		else
		{
			((IServiceRequestFactory)SocialServiceFactoryProvider).Create<ClanJoinRequest, string>(inviteCode).SetAnswer(new ServiceAnswer(() =>
			{
				clanJoined(inviteCode);
			}, error =>
			{
				clanJoinFailed(error, inviteCode);
			})).Execute();
		}
	}

	void clanJoined(string inviteCode)
	{
		LoadingIndicatorProvider.Hide();
		// The {USERNAME} placeholder is filled with the invite code.
		CommandFactoryProvider.Build<ToastPopup>().SetMessage(StringTableBase<StringTable>.Instance.GetString("strClanJoined").Replace("{USERNAME}", inviteCode)).Execute();
	}

	void clanJoinFailed(ServiceBehaviour error, string inviteCode)
	{
		LoadingIndicatorProvider.Hide();
		SocialErrorReason reason = (SocialErrorReason)error.errorCode;
		// Unexpected errors go to the error reporter with an OK option that does nothing; every
		// other reason is shown as a toast built from the code and the reason.
		if (reason == SocialErrorReason.STR_SOCIAL_REASON_UNEXPECTED_ERROR)
		{
			error.SetAlternativeBehaviour(() => { }, StringTableBase<StringTable>.Instance.GetString("strOk"));
			ErrorReporter.Report(error);
		}
		else
		{
			string message = SocialTextUtility.GetErrorMessage(inviteCode, reason);
			CommandFactoryProvider.Build<ToastPopup>().SetMessage(message).Execute();
		}
	}

	void clanErrorReceived(string username, ReadyStates.ReadyState state)
	{
		string message = StringTableBase<StringTable>.Instance.GetString("strClanError").Replace("{USERNAME}", username);
		CommandFactoryProvider.Build<ToastPopup>().SetMessage(message).Execute();
	}

	void partyUpdated(PartyStatus status)
	{
		// A party update marks an invite as received and toasts the party leader's name.
		socialGUIMessageChain.DeepBroadcast<SocialReceivedPartyInviteMessage>(new SocialReceivedPartyInviteMessage(true));
		CommandFactoryProvider.Build<ToastPopup>().SetMessage(StringTableBase<StringTable>.Instance.GetReplaceString("strPartyInviteReceived", "{USERNAME}", status.leaderName)).Execute();
	}

	void friendStatusChanged(string username, PlayerSlotPair status)
	{
		if (username.Equals(User.Instance().Username, StringComparison.InvariantCultureIgnoreCase)
			&& status.ResultCode == EServiceOpResponseCodes.ServiceOpCallResultOK
			&& status.OnlineStatus == ReadyStates.ReadyState.Ready)
		{
			socialGUIMessageChain.DeepBroadcast<SocialReceivedPartyInviteMessage>(new SocialReceivedPartyInviteMessage(false));
		}
	}

	void checkPartyInvite()
	{
		LoadingIndicatorProvider.Show("Checking for lobby invite");
		((IServiceRequestFactory)SocialServiceFactoryProvider).Create<PartyStatusRequest>().SetAnswer(new ServiceAnswer<PartyStatus>((PartyStatus status) =>
		{
			// A non-null status turns the invite indicator on, and a null one turns it off.
			socialGUIMessageChain.DeepBroadcast<SocialReceivedPartyInviteMessage>(new SocialReceivedPartyInviteMessage(status != null));
			LoadingIndicatorProvider.Hide();
		}, delegate (ServiceBehaviour error)
		{
			LoadingIndicatorProvider.Hide();
			checkErrorCodesAndToast(error);
		})).Execute();
	}

	void checkErrorCodesAndToast(ServiceBehaviour error)
	{
		// Errors are shown in a dialog unless the reason is no connection, in which case nothing
		// is shown.
		if ((SocialErrorReason)error.errorCode != SocialErrorReason.STR_SOCIAL_REASON_NO_CONNECTION)
		{
			ErrorReporter.ShowErrorDialog(new ErrorDialogData(error.errorTitle, error.errorBody), null, true);
		}
	}
	#endregion
}
