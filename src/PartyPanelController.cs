/*
 * Runs the party panel. It keeps four member slots in step with server party data and shows or
 * hides the panel per GUI screen. It turns UI messages into party service requests: invite, ready,
 * unready, remove and leave. SetView must supply the view before framework initialization, which
 * requests party info and subscribes to connection, party, friend and clan-status updates. Each
 * request shows the loading overlay and hides it in both its success and failure callbacks. The
 * nested handler classes carry per-request state back into the owner when an asynchronous answer
 * arrives.
 */
using System;
using Svelto.Context;
using Svelto.IoC;
using Svelto.ServiceLayer;

internal sealed class PartyPanelController : IWaitForFrameworkDestruction, IWaitForFrameworkInitialization
{
	private PartyGUIView view;

	private DataSubscriptions subscriptions;

	private PartyRefreshMessage refreshMessage;

	/// <summary>
	/// Four reusable blank slots, one per index, sent whenever a position has no member.
	/// </summary>
	private PartyMemberSlot[] emptySlots;

	private ModalCloseMessage closeMessage;

	/// <summary>
	/// Style matching the current GUI screen, or null when none matched; a null style or one
	/// without mouse interaction makes slot clicks do nothing.
	/// </summary>
	private PartyGUIStyle currentStyle;

	private IDataProvider services;

	private ServiceRequestFactory requestFactory;

	private LoadingScreenController loadingOverlay;

	private InputBlockerService screenNavigator;

	private CommandFactory componentFactory;

	/// <summary>
	/// Keeps the invite message so the success toast can name the invited player.
	/// </summary>
	private sealed class InviteSentHandler
	{
		internal InvitePlayerMessage invitedMember;

		internal PartyPanelController owner;

		internal void OnInviteSent()
		{
			owner.LoadingOverlay.Hide();
			owner.ComponentFactory.Build<ToastPopup>().SetMessage(StringTableBase<StringTable>.Instance.GetReplaceString(StringTable2.GetString(462380569), StringTable2.GetString(462382166), invitedMember.GetPlayerName())).Execute();
			owner.view.Broadcast(new InviteResultMessage());
		}

		internal void OnInviteFailed(string error)
		{
			owner.LoadingOverlay.Hide();
			owner.view.Broadcast(new InviteResultMessage(error));
		}
	}

	/// <summary>
	/// Holds the invite arguments for the nested lambdas; name validation may rewrite name before
	/// it is used.
	/// </summary>
	private sealed class PendingRequest
	{
		internal string name;

		internal Action onSuccess;

		internal Action<string> onFailure;

		internal PartyPanelController owner;
	}

	/// <summary>
	/// Binds an optional error callback to a request so HandleStatusError receives it along with
	/// the failure.
	/// </summary>
	private sealed class ServiceErrorHandler
	{
		internal Action<string> onError;

		internal PartyPanelController owner;

		internal void OnServiceAnswer(Svelto.ServiceLayer.ServiceBehaviour behaviour)
		{
			owner.HandleStatusError(behaviour, onError);
		}
	}

	/// <summary>
	/// Carries the clicked slot's player name and widget into the asynchronous status answer that
	/// picks which popup menu to show.
	/// </summary>
	private sealed class InviteMenuHandler
	{
		internal string targetName;

		internal UIWidget anchor;

		internal PartyPanelController owner;

		internal void ShowMemberMenu(ClanStatusUpdate status)
		{
			owner.LoadingOverlay.Hide();
			// An empty name means the local player's own slot: a player in a party gets leave and
			// change-avatar items, anyone else only change-avatar. A named slot shows a menu only
			// when the local player leads the party.
			if (targetName == string.Empty)
			{
				if (status.IsInParty())
				{
					owner.view.DeepBroadcast(new ShowPartyMenuMessage(anchor, string.Empty, PartyPopupMenuItems.LeaveParty | PartyPopupMenuItems.ChangeAvatar));
				}
				else
				{
					owner.view.DeepBroadcast(new ShowPartyMenuMessage(anchor, string.Empty, PartyPopupMenuItems.ChangeAvatar));
				}
			}
			else if (PartyPanelController.IsLocalPlayer(status.GetLeaderName()))
			{
				ReadyStates member = owner.FindMember(targetName, status);
				ShowPartyMenuMessage menuMessage;
				if (member == null)
				{
					Utility.Console.LogWarning(StringTable2.GetString(462365642));
					return;
				}
				// Invited members get cancel-invitation and anyone else gets remove-from-party;
				// HandleUiEvent sends both to RemoveMember.
				if (member.Status == ReadyStates.ReadyState.Invited)
				{
					menuMessage = new ShowPartyMenuMessage(anchor, targetName, PartyPopupMenuItems.CancelPendingInvitation);
				}
				else
				{
					menuMessage = new ShowPartyMenuMessage(anchor, targetName, PartyPopupMenuItems.RemoveFromParty);
				}
				owner.view.DeepBroadcast(menuMessage);
			}
		}

		internal void OnMenuError(Svelto.ServiceLayer.ServiceBehaviour behaviour)
		{
			owner.LoadingOverlay.Hide();
			owner.HandleStatusError(behaviour, null);
		}
	}

	[Inject]
	internal IDataProvider Services
	{
		private get
		{
			return services;
		}

		set
		{
			services = value;
		}
	}

	[Inject]
	internal ServiceRequestFactory RequestFactory
	{
		private get
		{
			return requestFactory;
		}

		set
		{
			requestFactory = value;
		}
	}

	[Inject]
	internal LoadingScreenController LoadingOverlay
	{
		private get
		{
			return loadingOverlay;
		}

		set
		{
			loadingOverlay = value;
		}
	}

	[Inject]
	internal InputBlockerService ScreenNavigator
	{
		private get
		{
			return screenNavigator;
		}

		set
		{
			screenNavigator = value;
		}
	}

	[Inject]
	internal CommandFactory ComponentFactory
	{
		private get
		{
			return componentFactory;
		}

		set
		{
			componentFactory = value;
		}
	}

	/// <summary>
	/// emptySlots is created before the first party-info request because that request's answer
	/// reads it.
	/// </summary>
	void IWaitForFrameworkInitialization.OnFrameworkInitialized()
	{
		refreshMessage = new PartyRefreshMessage();
		emptySlots = new PartyMemberSlot[4];
		for (int i = 0; i < 4; i++)
		{
			emptySlots[i] = new PartyMemberSlot(i);
		}
		closeMessage = new ModalCloseMessage();
		view.BuildSignal();
		RequestPartyInfo(OnPartyInfoReceived, null);
		subscriptions = Services.GetData();
		// Reconnecting triggers a fresh status fetch; disconnecting blanks every slot.
		subscriptions.AddConnectedListener(new Action(RefreshPartyStatus));
		subscriptions.AddDisconnectedListener(new Action(OnDisconnected));
		subscriptions.Subscribe<PartyUpdatedEvent, PartyStatus>(OnPartyStatusChanged, null);
		subscriptions.Subscribe<FriendAddedSignal, string>(delegate (string name)
		{
			BroadcastRefresh();
		}, null);
		// Pushed clan status uses the same handler as the initial party-info answer.
		subscriptions.Subscribe<ClanStatusRequest, ClanStatusUpdate>(OnPartyInfoReceived, null);
		ScreenNavigator.AddScreenChangedListener(new Action(OnScreenChanged));
		RefreshPartyStatus();
	}

	void IWaitForFrameworkDestruction.OnFrameworkDestroyed()
	{
		if (subscriptions != null)
		{
			subscriptions.Dispose();
			subscriptions = null;
		}
		// A new delegate over the same method and target compares equal, so this removes the
		// listener added at initialization.
		ScreenNavigator.RemoveScreenChangedListener(new Action(OnScreenChanged));
	}

	private void OnScreenChanged()
	{
		// Any open popup is closed on every screen change, before visibility is decided.
		view.DeepBroadcast(new ModalCloseMessage());
		if (ScreenNavigator.IsInputBlocked())
		{
			HidePanel();
			return;
		}
		GuiScreens guiScreens = ScreenNavigator.GetCurrentScreen();
		bool styleFound = false;
		currentStyle = null;
		// The first style whose context equals the current screen wins. The top anchor takes the
		// style's top, and the bottom sits panelHeight below it: a top of 300 and a height of 120
		// give a bottom of 180.
		for (int i = 0; i < view.styles.Length; i++)
		{
			if (view.styles[i].context == guiScreens)
			{
				styleFound = true;
				currentStyle = view.styles[i];
				view.panelBounds.topAnchor.absolute = view.styles[i].top;
				view.panelBounds.bottomAnchor.absolute = view.styles[i].top - view.panelHeight;
				break;
			}
		}
		if (styleFound)
		{
			ShowPanel();
			return;
		}
		HidePanel();
	}

	private void OnDisconnected()
	{
		ClearSlots();
	}

	internal void HandleUiEvent(object message)
	{
		// These are exact type checks, so a subclass of either message falls through to the later
		// branches.
		if (message.GetType() == typeof(PartySlotClickedMessage))
		{
			// Slot index -1 opens the local player's own menu, an empty name opens the invite
			// flow, and any other name opens that member's menu.
			if (currentStyle != null && currentStyle.allowMouseInteraction)
			{
				PartySlotClickedMessage click = (PartySlotClickedMessage)message;
				if (click.slotIndex == -1)
				{
					RequestMemberMenu(click.widget, string.Empty);
					return;
				}
				if (click.playerName == string.Empty)
				{
					view.Broadcast(closeMessage);
					view.DeepBroadcast(new InviteSlotClickedMessage(click.widget));
					return;
				}
				if (click.playerName != string.Empty)
				{
					RequestMemberMenu(click.widget, click.playerName);
					return;
				}
			}
		}
		else
		{
			if (message.GetType() == typeof(ReadyToggledMessage))
			{
				ReadyToggledMessage toggle = (ReadyToggledMessage)message;
				if (toggle.isReady)
				{
					SetReady();
					return;
				}
				SetUnready();
			}
			else
			{
				if (message is InvitePlayerMessage)
				{
					InviteSentHandler handler = new InviteSentHandler();
					handler.owner = this;
					handler.invitedMember = (message as InvitePlayerMessage);
					LoadingOverlay.Show(StringTable2.GetString(462400193));
					InvitePlayer(handler.invitedMember.GetPlayerName(), new Action(handler.OnInviteSent), new Action<string>(handler.OnInviteFailed));
					return;
				}
				if (message is PartyMenuSelectedMessage)
				{
					PartyMenuSelectedMessage selection = (PartyMenuSelectedMessage)message;
					// Cancel-invitation and remove-from-party both go through the same remove
					// request.
					switch (selection.selectedItem)
					{
					case PartyPopupMenuItems.CancelPendingInvitation:
					case PartyPopupMenuItems.RemoveFromParty:
						RemoveMember(selection.playerName);
						break;
					case PartyPopupMenuItems.LeaveParty:
						LeaveParty();
						break;
					case PartyPopupMenuItems.ChangeAvatar:
						view.DeepBroadcast(ButtonType.ShowAPanel);
						break;
					}
				}
			}
		}
	}

	private void RequestMemberMenu(UIWidget anchor, string name)
	{
		InviteMenuHandler handler = new InviteMenuHandler();
		handler.targetName = name;
		handler.anchor = anchor;
		handler.owner = this;
		view.Broadcast(closeMessage);
		LoadingOverlay.Show(StringTable2.GetString(462365444));
		((IServiceRequestFactory)RequestFactory).Create<SocialInviteRequest>().SetAnswer(new ServiceAnswer<ClanStatusUpdate>(handler.ShowMemberMenu, handler.OnMenuError)).Execute();
	}

	private ReadyStates FindMember(string name, ClanStatusUpdate status)
	{
		// Linear search by exact, case-sensitive name, unlike IsLocalPlayer; it returns null when
		// no member matches.
		for (int i = 0; i < status.GetMembers().Length; i++)
		{
			if (status.GetMembers()[i].Name == name)
			{
				return status.GetMembers()[i];
			}
		}
		return null;
	}

	private void HandleStatusError(Svelto.ServiceLayer.ServiceBehaviour behaviour, Action<string> onError)
	{
		// The numeric error code is cast to the reason enum, and the enum's name is used as the
		// string-table key for the user message.
		SocialErrorReason reason = (SocialErrorReason)behaviour.errorCode;
		if (onError != null)
		{
			onError(StringTableBase<StringTable>.Instance.GetString(reason.ToString()));
		}
		// When there is no caller callback, or the error is unexpected, the failure also goes to
		// ErrorReporter with a no-op alternative action.
		if (onError == null || reason == SocialErrorReason.STR_SOCIAL_REASON_UNEXPECTED_ERROR)
		{
			behaviour.SetAlternativeBehaviour(new Action(delegate ()
			{
			}), StringTableBase<StringTable>.Instance.GetString(StringTable2.GetString(462406325)));
			ErrorReporter.Report(behaviour);
		}
	}

	private void HandleInviteError(Svelto.ServiceLayer.ServiceBehaviour behaviour, string name, Action<string> onError)
	{
		SocialErrorReason reason = (SocialErrorReason)behaviour.errorCode;
		onError(StringTableBase<StringTable>.Instance.GetString(reason.ToString()));
		if (onError == null || reason == SocialErrorReason.STR_SOCIAL_REASON_UNEXPECTED_ERROR)
		{
			behaviour.SetAlternativeBehaviour(new Action(delegate ()
			{
			}), StringTableBase<StringTable>.Instance.GetString(StringTable2.GetString(462406325)));
			ErrorReporter.Report(behaviour);
			return;
		}
		// An expected error with a callback ends as a toast built from the player name and the
		// reason.
		string body = SocialTextUtility.GetErrorMessage(name, reason);
		ComponentFactory.Build<ToastPopup>().SetMessage(body).Execute();
	}

	private void RequestPartyInfo(Action<ClanStatusUpdate> onSuccess, Action<string> onError)
	{
		ServiceErrorHandler handler = new ServiceErrorHandler();
		handler.onError = onError;
		handler.owner = this;
		((IServiceRequestFactory)RequestFactory).Create<SocialInviteRequest>().SetAnswer(new ServiceAnswer<ClanStatusUpdate>(onSuccess, handler.OnServiceAnswer)).Execute();
	}

	private void InvitePlayer(string name, Action onSuccess, Action<string> onFailure)
	{
		PendingRequest request = new PendingRequest();
		request.name = name;
		request.owner = this;
		request.onSuccess = onSuccess;
		request.onFailure = onFailure;
		string nameError;
		// Validation can rewrite request.name in place. An invalid name shows a toast and fails at
		// once, with no server call.
		if (!SocialTextUtility.ValidateName(ref request.name, out nameError))
		{
			ComponentFactory.Build<ToastPopup>().SetMessage(nameError).Execute();
			request.onFailure(nameError);
			return;
		}
		// The invite is checked against fresh party info first. Only a reason of none sends the
		// join request; otherwise the validation text is toasted and the failure callback gets the
		// reason's localized string.
		RequestPartyInfo(delegate (ClanStatusUpdate status)
		{
			string errorText;
			SocialErrorReason reason = SocialTextUtility.ValidateInvite(status, request.name, out errorText);
			if (reason == SocialErrorReason.STR_SOCIAL_REASON_NONE)
			{
				((IServiceRequestFactory)request.owner.RequestFactory).Create<ClanJoinRequest, string>(request.name).SetAnswer(new ServiceAnswer(request.onSuccess, delegate (Svelto.ServiceLayer.ServiceBehaviour behaviour)
				{
					request.owner.HandleInviteError(behaviour, request.name, request.onFailure);
				})).Execute();
				return;
			}
			request.owner.ComponentFactory.Build<ToastPopup>().SetMessage(errorText).Execute();
			request.onFailure(StringTableBase<StringTable>.Instance.GetString(reason.ToString()));
		}, request.onFailure);
	}

	internal void SetView(PartyGUIView partyView)
	{
		view = partyView;
	}

	private void ShowPanel()
	{
		view.gameObject.SetActive(true);
	}

	private void HidePanel()
	{
		view.gameObject.SetActive(false);
	}

	private void OnPartyInfoReceived(ClanStatusUpdate status)
	{
		// An empty party blanks every slot and resets the queue state.
		if (status.GetMemberCount() == 0)
		{
			ClearSlots();
			return;
		}
		bool isLocalPlayerInQueue = false;
		// Other members fill up to four positions; the local player is skipped, and their own
		// entry only sets the in-queue flag.
		ReadyStates[] others = new ReadyStates[4];
		for (int i = 0; i < 4; i++)
		{
			others[i] = null;
		}
		int count = 0;
		int memberIndex = 0;
		while (memberIndex < status.GetMembers().Length)
		{
			if (IsLocalPlayer(status.GetMembers()[memberIndex].Name))
			{
				isLocalPlayerInQueue = (status.GetMembers()[memberIndex].Status == ReadyStates.ReadyState.InQueue);
			}
			else
			{
				others[count++] = status.GetMembers()[memberIndex];
			}
			memberIndex++;
		}
		// Nulls sort to the end and members sort by join time, so the earliest joiner takes slot
		// 0: join times 30, null, 10, null become 10, 30, null, null.
		Array.Sort<ReadyStates>(others, new Comparison<ReadyStates>(CompareMembers));
		for (int k = 0; k < 4; k++)
		{
			PartyMemberSlot slot;
			if (others[k] == null)
			{
				slot = emptySlots[k];
			}
			else
			{
				ReadyStates member = others[k];
				// Each filled slot is built fresh and flagged as leader when the member's name
				// equals the leader name.
				slot = new PartyMemberSlot(k, member.Name, member.Status, status.GetLeaderName() == member.Name, member.Avatar, member.Image);
			}
			view.Broadcast(slot);
		}
		view.DeepBroadcast(new PartyQueueStateMessage(status.IsPartyQueued(), isLocalPlayerInQueue));
	}

	private void ClearSlots()
	{
		for (int i = 0; i < 4; i++)
		{
			view.DeepBroadcast(emptySlots[i]);
		}
		view.DeepBroadcast(new PartyQueueStateMessage(false, false));
	}

	private int CompareMembers(ReadyStates first, ReadyStates second)
	{
		if (first == null)
		{
			return 1;
		}
		if (second == null)
		{
			return -1;
		}
		return first.JoinTime.CompareTo(second.JoinTime);
	}

	private void OnPartyStatusChanged(PartyStatus status)
	{
		view.DeepBroadcast(new PartyStatusMessage(status.mode, status.state, status.details));
	}

	private void RefreshPartyStatus()
	{
		LoadingOverlay.Show(StringTable2.GetString(462380518));
		PartyStatusRequest request = ((IServiceRequestFactory)RequestFactory).Create<PartyStatusRequest>();
		request.ClearCache();
		request.SetAnswer(new ServiceAnswer<PartyStatus>(new Action<PartyStatus>(this.OnPartyStatusReceived), delegate (Svelto.ServiceLayer.ServiceBehaviour behaviour)
		{
			LoadingOverlay.Hide();
			ShowServiceError(behaviour);
		}));
		request.Execute();
	}

	private void SetReady()
	{
		LoadingOverlay.Show(StringTable2.GetString(462365480));
		// During the battle countdown, input is blocked before the ready request is sent.
		if (ScreenNavigator.GetCurrentScreen() == GuiScreens.BattleCountdown)
		{
			ScreenNavigator.SetInputBlocked(true);
		}
		((IServiceRequestFactory)RequestFactory).Create<PartyReadyRequest>().SetAnswer(new ServiceAnswer(new Action(this.OnReadySucceeded), delegate (Svelto.ServiceLayer.ServiceBehaviour behaviour)
		{
			BroadcastRefresh();
			LoadingOverlay.Hide();
			ShowServiceError(behaviour);
			RefreshPartyStatus();
		})).Execute();
	}

	private void SetUnready()
	{
		LoadingOverlay.Show(StringTable2.GetString(462365489));
		((IServiceRequestFactory)RequestFactory).Create<PartyUnreadyRequest>().SetAnswer(new ServiceAnswer(delegate ()
		{
			BroadcastRefresh();
			LoadingOverlay.Hide();
		}, new Action<Svelto.ServiceLayer.ServiceBehaviour>(this.OnUnreadyFailed))).Execute();
	}

	private void RemoveMember(string name)
	{
		LoadingOverlay.Show(StringTable2.GetString(462365529));
		((IServiceRequestFactory)RequestFactory).Create<RemoveFromPartyRequest, string>(name).SetAnswer(new ServiceAnswer(delegate ()
		{
			LoadingOverlay.Hide();
		}, new Action<Svelto.ServiceLayer.ServiceBehaviour>(this.OnRemoveMemberFailed))).Execute();
	}

	private void LeaveParty()
	{
		LoadingOverlay.Show(StringTable2.GetString(462375135));
		((IServiceRequestFactory)RequestFactory).Create<LeavePartyRequest>().SetAnswer(new ServiceAnswer(delegate ()
		{
			LoadingOverlay.Hide();
		}, delegate (Svelto.ServiceLayer.ServiceBehaviour behaviour)
		{
			LoadingOverlay.Hide();
			ShowServiceError(behaviour);
		})).Execute();
	}

	private void BroadcastRefresh()
	{
		view.Broadcast(refreshMessage);
	}

	private void ShowServiceError(Svelto.ServiceLayer.ServiceBehaviour behaviour)
	{
		// Error code 38 (no connection) shows no dialog.
		if ((SocialErrorReason)behaviour.errorCode != SocialErrorReason.STR_SOCIAL_REASON_NO_CONNECTION)
		{
			ErrorReporter.ShowErrorDialog(new ErrorDialogData(behaviour.errorTitle, behaviour.errorBody), null, true);
		}
	}

	private static bool IsLocalPlayer(string name)
	{
		// The stored username has its prefix stripped and is then compared ignoring case.
		string localName = PartyPanelController.StripPrefix(Authentication.User.Instance().Username);
		return string.Compare(name, localName, true) == 0;
	}

	/// <summary>
	/// A name that starts with the prefix loses exactly prefix.Length leading characters; any other
	/// name is returned unchanged.
	/// </summary>
	private static string StripPrefix(string name)
	{
		string prefix = StringTable2.GetString(462387048);
		if (name.StartsWith(prefix))
		{
			return name.Substring(prefix.Length);
		}
		return name;
	}

	private void OnPartyStatusReceived(PartyStatus status)
	{
		// A null status skips the update but still hides the overlay.
		if (status != null)
		{
			OnPartyStatusChanged(status);
		}
		LoadingOverlay.Hide();
	}

	private void OnReadySucceeded()
	{
		BroadcastRefresh();
		LoadingOverlay.Hide();
	}

	private void OnUnreadyFailed(Svelto.ServiceLayer.ServiceBehaviour behaviour)
	{
		BroadcastRefresh();
		LoadingOverlay.Hide();
		ShowServiceError(behaviour);
		RefreshPartyStatus();
	}

	private void OnRemoveMemberFailed(Svelto.ServiceLayer.ServiceBehaviour behaviour)
	{
		LoadingOverlay.Hide();
		ShowServiceError(behaviour);
	}
}
