/*
 * Runs the section of the clan screen that shows your own clan, another clan, or no clan. It keeps
 * a view mode and a clan name, passes both to four presenters, and loads their data as tasks on
 * the task runner. Controls on the panel are never touched directly: they are shown, hidden,
 * enabled or disabled by dispatching generic messages keyed by localized ids. Service requests
 * carry out join and leave, and data subscriptions push roster, info, status and creation changes
 * back in. InitializePresenters must run before SetView, because SetView binds the presenters and
 * creates the subscriptions that OnFrameworkDestroyed disposes.
 */
using System;
using System.Collections;
using Robocraft.GUI;
using Svelto.Context;
using Svelto.IoC;
using Svelto.ServiceLayer;
using Svelto.SignalChain;
using Svelto.Tasks;
using SocialServiceLayer;
using Mothership;
using Mothership.GUI.Social;
using UnityEngine;

internal sealed class ClanPanelController : ClanComponentBase, IWaitForFrameworkDestruction
{
	/// <summary>
	/// The four presenters are created in InitializePresenters, and every load or configure call
	/// reaches all four, or the pairs named in LoadClanSummary and LoadClanDetails.
	/// </summary>
	ClanInfoPresenter _clanInfoPresenter;
	ClanStatsPresenter _clanStatsPresenter;
	ClanMembersPresenter _clanMembersPresenter;
	ClanSettingsPresenter _clanSettingsPresenter;
	/// <summary>
	/// Stays null until SaveState runs, and RestoreState clears it again, so a snapshot is restored
	/// at most once.
	/// </summary>
	SavedState _savedState;
	bool _isInClan;
	/// <summary>
	/// Filled only by HandleGetYourClanMembersSucceeded, as a copy of the response array;
	/// ChecksAndUpdateClanMateContext looks players up in it.
	/// </summary>
	ClanMember[] _cachedClanMembersResults;
	DataSubscriptions _subscriptions;
	BubbleSignal<ClanSectionChannel> _sectionSignal;
	bool _hasPendingInvite;
	string _clanName = string.Empty;
	/// <summary>
	/// Starts at Leader, but HandleGetYourClanMembersSucceeded resets it to Member before searching
	/// the roster for the local user.
	/// </summary>
	ClanRole _yourClanRank = ClanRole.Leader;
	/// <summary>
	/// Decides which buttons SetupCorrectModeElements shows and which request it builds; invites
	/// are enabled only in YourClan.
	/// </summary>
	ClanViewMode _clanViewMode = ClanViewMode.NoClan;
	/// <summary>
	/// A single container reused for the clan-created popup and the join-failure popup; each use
	/// packs new text before SetData sends it.
	/// </summary>
	MessageDataContainer _invitePlayerResponce = new MessageDataContainer(string.Empty);

	[Inject]
	internal ServiceRequestFactory RequestFactory { private get; set; }

	[Inject]
	internal LoadingScreenController LoadingOverlay { private get; set; }

	[Inject]
	internal ClanViewBinder ViewBinder { private get; set; }

	[Inject]
	internal SocialNavigator Navigator { private get; set; }

	[Inject]
	internal MemberActionHandler MemberActions { private get; set; }

	[Inject]
	internal CommandFactory Builder { private get; set; }

	[Inject]
	internal IDataProvider SubscriptionFactory { private get; set; }

	public override ClanSectionType GetSectionType()
	{
		return ClanSectionType.YourClan;
	}

	public ClanViewMode GetViewMode()
	{
		return _clanViewMode;
	}

	/// <summary>
	/// SetView creates _subscriptions, so this expects SetView to have run first.
	/// </summary>
	public void OnFrameworkDestroyed()
	{
		_subscriptions.Dispose();
	}

	public override void SaveState()
	{
		_savedState = new SavedState(_clanName, _isInClan, _clanViewMode);
	}

	/// <summary>
	/// Copies the snapshot back and reloads everything for it, then drops the snapshot so a second
	/// call does nothing.
	/// </summary>
	public override void RestoreState()
	{
		if (_savedState == null)
			return;

		_clanName = _savedState.ClanName;
		_isInClan = _savedState.IsInClan;
		_clanViewMode = _savedState.ViewMode;

		RefreshAll();

		_savedState = null;
	}

	public override void HandleSocialMessage(SocialMessage msg)
	{
		// An empty extraDetails means your own clan and any other value names a clan to view. For
		// example, "" gives YourClan, while a clan name gives AnotherClan with _clanName set to
		// that name.
		if (msg.messageDispatched == SocialMessageType.ConfigureYourClanData)
		{
			_clanName = msg.extraDetails;
			if (string.Empty == msg.extraDetails)
			{
				_clanViewMode = ClanViewMode.YourClan;
			}
			else
			{
				_clanViewMode = ClanViewMode.AnotherClan;
			}

			RefreshAll();
		}
		else if (msg.messageDispatched == SocialMessageType.Refresh)
		{
			RefreshAll();
		}
		else if (msg.messageDispatched == SocialMessageType.ActivateYourClanTab || msg.messageDispatched == SocialMessageType.OpenClanScreen)
		{
			// These two events show the panel and the two close events hide it, using the same
			// pair of keys.
			DispatchGenericMessage(new GenericComponentMessage(MessageType.Show, StringTable2.Get(462396988), StringTable2.Get(462369543)));
		}
		else if (msg.messageDispatched == SocialMessageType.CloseSocialScreens || msg.messageDispatched == SocialMessageType.MaximizeFriendScreen)
		{
			DispatchGenericMessage(new GenericComponentMessage(MessageType.Hide, StringTable2.Get(462396988), StringTable2.Get(462369543)));
		}
	}

	public override void HandleGenericMessage(GenericComponentMessage msg)
	{
		// Each button click is matched by originator key: the leave button opens the leave
		// confirmation, and the confirmation's two buttons either send the leave request or close
		// it again.
		if(msg.Message == MessageType.ButtonClicked)
		{
			if(msg.Originator == StringTable2.Get(462369558))
			{
				HandleLeaveButtonClicked();
			}
			else if(msg.Originator == StringTable2.Get(462369572))
			{
				JoinClan();
			}
			else if(msg.Originator == StringTable2.Get(462369587))
			{
				ShowCreateClanDialog();
			}
			else if(msg.Originator == StringTable2.Get(462369600))
			{
				OnLeaveClanCancelled();
			}
			else if(msg.Originator == StringTable2.Get(462369660))
			{
				OnLeaveClanConfirmed();
			}
		}
		else if((msg.Message == MessageType.YourDataChanged && (msg.Originator == StringTable2.Get(462379589) || msg.Target == StringTable2.Get(462381023))))
		{
			// A data change from the control the create-clan dialog targets, or one aimed at this
			// target key, triggers a full reload.
			RefreshAll();
		}
		else if (msg.Message == MessageType.ButtonWithinListClicked)
		{
			// The invite key sends an invite to the selected row's player; any other row button
			// opens the member action menu for that player.
			ListButtonMessages.ListButtonPayload buttonClickData = msg.Data.UnpackData<ListButtonMessages.ListButtonPayload>();

			if (buttonClickData.ButtonKey == StringTable2.Get(462379908))
			{
				SendInviteMessage(buttonClickData.SelectedKey);
			}
			else
			{
				ChecksAndUpdateClanMateContext(buttonClickData.SelectedKey);
			}
		}
	}

	public override void HandleMessage(object msg)
	{
		if (msg is SocialReceivedPartyInviteMessage)
		{
			SocialReceivedPartyInviteMessage message = msg as SocialReceivedPartyInviteMessage;
			// Only a change in the pending-invite flag matters, and the invite buttons are
			// recomputed only once the members presenter holds a status.
			if (_hasPendingInvite != message.pendingInvite)
			{
				_hasPendingInvite = message.pendingInvite;

				if (_clanMembersPresenter.GetLastStatusUpdate() != null)
				{
					UpdateClanMateSocialActivity(_clanMembersPresenter.GetLastStatusUpdate());
				}
			}
		}
	}

	public void JoinClan()
	{
		LoadingOverlay.Show(StringTable2.Get(462385230));
		// The loading overlay stays up until HandleJoinClanSucceeded or HandleJoinClanFailed hides
		// it.
		JoinClanRequest request = ((IServiceRequestFactory)RequestFactory).Create<JoinClanRequest>();
		request.Inject(_clanName);
		request.SetAnswer(new ServiceAnswer<ClanDataResponse>(HandleJoinClanSucceeded, HandleJoinClanFailed)).Execute();
	}

	public void OnClanJoined(string newClanName)
	{
		// Goes back from the single tab and broadcasts a clan reset before the new state is set,
		// so listeners reset first and only then see the new clan.
		dispatcher.SendMessage(new SocialMessage(SocialMessageType.SingleTabOnTopBackClicked, string.Empty, new TabNavigationOptions(false, false)));
		dispatcher.SendMessageToType<ClanResetMessage>(new ClanResetMessage(null));

		// Drops any snapshot taken before joining, so a later RestoreState cannot bring back the
		// old view.
		_savedState = null;
		_isInClan = true;

		_clanName = newClanName;
		_clanViewMode = ClanViewMode.YourClan;

		dispatcher.SendMessage(new SocialMessage(SocialMessageType.ChangeTabTypeAndSelect, string.Empty, new ChangeTabTypeData(0, ClanSectionType.YourClan)));
		_bubblingObjectChannel.BubbleSocialMessageUp(new SocialMessage(SocialMessageType.ClanJoined, string.Empty, null));
		// The tab switch and the ClanJoined bubble go out before the join task is built and run
		// with the new clan's name.
		Builder.Build<JoinClanTask>().Inject(newClanName).Execute();
	}

	public void ShowCreateClanDialog()
	{
		DispatchGenericMessage(new GenericComponentMessage(MessageType.Show, StringTable2.Get(462379463), StringTable2.Get(462379589)));
	}

	/// <summary>
	/// The presenters start in NoClan mode with the current name; SetView or a later message
	/// changes the mode.
	/// </summary>
	public override void InitializePresenters()
	{
		_clanInfoPresenter = new ClanInfoPresenter(RequestFactory);
		_clanStatsPresenter = new ClanStatsPresenter(RequestFactory);
		_clanMembersPresenter = new ClanMembersPresenter(RequestFactory);
		_clanSettingsPresenter = new ClanSettingsPresenter(RequestFactory);
		_clanViewMode = ClanViewMode.NoClan;
		SetupScreenElements();
	}

	public override void SetView(ClanSectionViewBase sectionView)
	{
		// Binding must come before SetupCorrectModeElements and RefreshAll, because both drive the
		// bound presenters and controls through messages.
		YourClanView view = sectionView as YourClanView;
		_sectionSignal = new BubbleSignal<ClanSectionChannel>(sectionView.transform);
		ViewBinder.Bind(view, _clanInfoPresenter, _clanStatsPresenter, _clanMembersPresenter, _clanSettingsPresenter);
		_subscriptions = SubscriptionFactory.GetData();
		SubscribeToDataChanges();
		SetupCorrectModeElements();
		RefreshAll();
	}

	void SubscribeToDataChanges()
	{
		// Three member-list request types share OnMembersChanged; two of them deliver a changed
		// member, which the overload further down drops.
		_subscriptions.Subscribe<ClanMembersRequest, ClanMember[], MembersOperationResult>(OnMembersChanged, null);
		_subscriptions.Subscribe<MembersRequest, ClanMember[], ClanMember>(OnMembersChanged, null);
		_subscriptions.Subscribe<MemberListRequest, ClanMember[], ClanMember>(OnMembersChanged, null);
		_subscriptions.Subscribe<ClanRefreshRequest>(OnClanLeft, null);
		_subscriptions.Subscribe<ClanCreatedRequest, ClanCreationResult>(OnClanCreated, null);
		_subscriptions.Subscribe<ClanInfoRequest2, ClanInfo>(OnClanInfoChanged, null);
		_subscriptions.Subscribe<ClanStatusRequest, ClanStatusUpdate>(OnClanStatusUpdated, null);
	}

	void SendInviteMessage(string playerName)
	{
		_sectionSignal.TargetedDispatch<InviteMessage>(new InviteMessage(playerName));
	}

	void OnClanInfoChanged(ClanInfo clanInfo)
	{
		RefreshClanSummary();
	}

	void OnClanCreated(ClanCreationResult result)
	{
		// Only the info presenter is reloaded, with the new id, before the member list is
		// refreshed.
		_clanInfoPresenter.Reload(result.ClanId, null, null);
		DispatchGenericMessage(new GenericComponentMessage(MessageType.RefreshData, StringTable2.Get(462396988), string.Empty));
		// The localized message has a token replaced by the new clan's name; the popup is shown
		// first and then given that text.
		_invitePlayerResponce.PackData(StringTableBase<StringTable>.Instance.GetString(StringTable2.Get(462418192)).Replace(StringTable2.Get(462418255), result.ClanName));
		DispatchGenericMessage(new GenericComponentMessage(MessageType.Show, string.Empty, StringTable2.Get(462400073)));
		DispatchGenericMessage(new GenericComponentMessage(MessageType.SetData, StringTable2.Get(462380984), string.Empty, _invitePlayerResponce));
	}

	/// <summary>
	/// Switches the tab to clan creation and hides the three mode buttons. It then tells parent
	/// objects the clan was left and clears the clan cache, as leaving does.
	/// </summary>
	void OnClanLeft()
	{
		// Only the in-clan flag changes here; _clanName and _clanViewMode keep their values.
		_isInClan = false;

		SocialMessage tabChangeMessage = new SocialMessage(SocialMessageType.ChangeTabTypeAndSelect, string.Empty, new ChangeTabTypeData(0, ClanSectionType.CreateClan));
		Navigator.SendMessage(tabChangeMessage);

		DispatchGenericMessage(new GenericComponentMessage(MessageType.Hide, StringTable2.Get(462396988), StringTable2.Get(462369558)));
		DispatchGenericMessage(new GenericComponentMessage(MessageType.Hide, StringTable2.Get(462396988), StringTable2.Get(462369587)));
		DispatchGenericMessage(new GenericComponentMessage(MessageType.Hide, StringTable2.Get(462396988), StringTable2.Get(462369572)));

		_bubblingObjectChannel.BubbleSocialMessageUp(new SocialMessage(SocialMessageType.ClanLeft, string.Empty, null));
		Builder.Build<ResetCommand>().Execute();
	}

	void OnMembersChanged(ClanMember[] members, ClanMember changedMember)
	{
		// The changed member is dropped and the same path as a roster refresh is followed.
		OnMembersChanged(members, (MembersOperationResult)null);
	}

	void OnMembersChanged(ClanMember[] members, MembersOperationResult result)
	{
		// The local user is found by comparing usernames. A match sets the rank and reapplies the
		// rank buttons, and the 50-member check below runs after that.
		bool isStillMember = false;

		foreach (ClanMember member in members)
		{
			if (member.PlayerName.Equals(Authentication.User.Instance().Username))
			{
				isStillMember = true;
				_yourClanRank = member.GetRank();
				ToggleButtonsVisibleForRank();
			}
		}

		// As on loading, a roster of 50 or more keeps that button disabled whatever the rank set.
		if (members.Length >= 50)
		{
			DispatchGenericMessage(new GenericComponentMessage(MessageType.Disable, StringTable2.Get(462396988), StringTable2.Get(462369587)));
		}

		// A roster that no longer holds the local user is handled as leaving the clan.
		if (!isStillMember)
		{
			_isInClan = false;
			OnClanLeft();
		}

		RefreshClanDetails();
	}

	void RefreshAll()
	{
		// Each Refresh method just starts its loader as a task and returns without waiting for it.
		TaskRunner.Instance.Run(LoadAll());
	}

	void RefreshClanSummary()
	{
		TaskRunner.Instance.Run(LoadClanSummary());
	}

	void RefreshClanDetails()
	{
		TaskRunner.Instance.Run(LoadClanDetails());
	}

	IEnumerator LoadClanDetails()
	{
		// Members and settings load in parallel, with no loading overlay, and the list is then
		// redrawn with the members presenter's last status.
		ParallelTaskCollection loadTasks = new ParallelTaskCollection();
		loadTasks.Add(_clanMembersPresenter.LoadData());
		loadTasks.Add(_clanSettingsPresenter.LoadData());

		yield return loadTasks;

		ReloadClanMembersList(_clanMembersPresenter.GetLastStatusUpdate());
	}

	IEnumerator LoadClanSummary()
	{
		// Info and stats load in parallel under the overlay, and the list is then refreshed
		// without touching invite buttons.
		LoadingOverlay.Show(StringTable2.Get(462385230));

		ParallelTaskCollection loadTasks = new ParallelTaskCollection();
		loadTasks.Add(_clanInfoPresenter.LoadData());
		loadTasks.Add(_clanStatsPresenter.LoadData());

		yield return loadTasks;

		LoadingOverlay.Hide();
		ReloadClanMembersList();
	}

	IEnumerator LoadAll()
	{
		// The presenters get the current mode and name before anything loads, so a mode change
		// made by a message is picked up here.
		SetupScreenElements();
		LoadingOverlay.Show(StringTable2.Get(462385230));

		// The mode request is yielded before the parallel loads start, so its answer handler sets
		// the buttons first; in NoClan no request is built and null is yielded.
		yield return SetupCorrectModeElements();

		ParallelTaskCollection loadTasks = new ParallelTaskCollection();
		loadTasks.Add(_clanInfoPresenter.LoadData());
		loadTasks.Add(_clanStatsPresenter.LoadData());
		loadTasks.Add(_clanMembersPresenter.LoadData());
		loadTasks.Add(_clanSettingsPresenter.LoadData());

		// All four presenters load together; the overlay is hidden only once every one has
		// finished.
		yield return loadTasks;

		LoadingOverlay.Hide();
		ReloadClanMembersList(_clanMembersPresenter.GetLastStatusUpdate());
	}

	void SetupScreenElements()
	{
		// Each presenter gets the same mode and name, so they always describe the same clan.
		_clanInfoPresenter.Configure(_clanViewMode, _clanName);
		_clanStatsPresenter.Configure(_clanViewMode, _clanName);
		_clanMembersPresenter.Configure(_clanViewMode, _clanName);
		_clanSettingsPresenter.Configure(_clanViewMode, _clanName);
	}

	ITask SetupCorrectModeElements()
	{
		// The request built for AnotherClan or YourClan is returned without a call to Execute
		// here; LoadAll yields whatever is returned.
		switch (_clanViewMode)
		{
			case ClanViewMode.NoClan:
				DispatchGenericMessage(new GenericComponentMessage(MessageType.Hide, StringTable2.Get(462396988), StringTable2.Get(462369558)));
				DispatchGenericMessage(new GenericComponentMessage(MessageType.Hide, StringTable2.Get(462396988), StringTable2.Get(462369587)));
				DispatchGenericMessage(new GenericComponentMessage(MessageType.Hide, StringTable2.Get(462396988), StringTable2.Get(462369572)));
				break;

			case ClanViewMode.AnotherClan:

				LoadingOverlay.Show(StringTable2.Get(462385230));

				// The other clan is fetched by _clanName, and the answer goes to
				// HandleGetClanMembersSucceeded or HandleGetClanMembersFailed.
				AnotherClanRequest getClanRequest = ((IServiceRequestFactory)RequestFactory).Create<AnotherClanRequest>();
				getClanRequest.Inject(_clanName);
				getClanRequest.SetAnswer(new ServiceAnswer<ClanDataResponse>(HandleGetClanMembersSucceeded, HandleGetClanMembersFailed));

				return getClanRequest;

			case ClanViewMode.YourClan:

				LoadingOverlay.Show(StringTable2.Get(462385230));

				// This request takes no clan name; its failure lambda repeats
				// HandleGetClanMembersFailed.
				IRequestHandler2 getYourClanMembersRequest = ((IServiceRequestFactory)RequestFactory).Create<IRequestHandler2>();
				getYourClanMembersRequest.SetAnswer(new ServiceAnswer<ClanDataResponse>(HandleGetYourClanMembersSucceeded, (ServiceBehaviour message) =>
				{
					ErrorDialogData errorData = new ErrorDialogData(message.errorTitle, message.errorBody, Localization.Get(StringTable2.Get(462407479)));
					ErrorReporter.ShowErrorDialog(errorData, null, true);

					LoadingOverlay.Hide();
				}));

				// In your own clan the leave and create-clan buttons are shown and the join button
				// is hidden.
				DispatchGenericMessage(new GenericComponentMessage(MessageType.Show, StringTable2.Get(462396988), StringTable2.Get(462369558)));
				DispatchGenericMessage(new GenericComponentMessage(MessageType.Show, StringTable2.Get(462396988), StringTable2.Get(462369587)));
				DispatchGenericMessage(new GenericComponentMessage(MessageType.Hide, StringTable2.Get(462396988), StringTable2.Get(462369572)));

				return getYourClanMembersRequest;
		}

		return null;
	}

	void ToggleButtonsVisibleForRank()
	{
		// Leader shows every rank control and enables create-clan. Officer shows only the second
		// one and enables create-clan. Member shows the first and disables create-clan.
		if (_yourClanRank == ClanRole.Leader)
		{
			DispatchGenericMessage(new GenericComponentMessage(MessageType.Hide, StringTable2.Get(462396988), StringTable2.Get(462369431)));
			DispatchGenericMessage(new GenericComponentMessage(MessageType.Show, StringTable2.Get(462396988), StringTable2.Get(462379117)));
			DispatchGenericMessage(new GenericComponentMessage(MessageType.Show, StringTable2.Get(462396988), StringTable2.Get(462380942)));
			DispatchGenericMessage(new GenericComponentMessage(MessageType.Show, StringTable2.Get(462396988), StringTable2.Get(462380944)));
			DispatchGenericMessage(new GenericComponentMessage(MessageType.Hide, StringTable2.Get(462396988), StringTable2.Get(462369441)));
			DispatchGenericMessage(new GenericComponentMessage(MessageType.Enable, StringTable2.Get(462396988), StringTable2.Get(462369587)));
		}
		else
		{
			if (_yourClanRank == ClanRole.Officer)
			{
				DispatchGenericMessage(new GenericComponentMessage(MessageType.Hide, StringTable2.Get(462396988), StringTable2.Get(462369431)));
				DispatchGenericMessage(new GenericComponentMessage(MessageType.Show, StringTable2.Get(462396988), StringTable2.Get(462379117)));
				DispatchGenericMessage(new GenericComponentMessage(MessageType.Enable, StringTable2.Get(462396988), StringTable2.Get(462369587)));
			}
			else
			{
				DispatchGenericMessage(new GenericComponentMessage(MessageType.Show, StringTable2.Get(462396988), StringTable2.Get(462369431)));
				DispatchGenericMessage(new GenericComponentMessage(MessageType.Hide, StringTable2.Get(462396988), StringTable2.Get(462379117)));
				DispatchGenericMessage(new GenericComponentMessage(MessageType.Disable, StringTable2.Get(462396988), StringTable2.Get(462369587)));
			}

			// Both non-leader ranks share these three lines, so only a leader sees the two
			// controls hidden here.
			DispatchGenericMessage(new GenericComponentMessage(MessageType.Hide, StringTable2.Get(462396988), StringTable2.Get(462380942)));
			DispatchGenericMessage(new GenericComponentMessage(MessageType.Hide, StringTable2.Get(462396988), StringTable2.Get(462380944)));
			DispatchGenericMessage(new GenericComponentMessage(MessageType.Show, StringTable2.Get(462396988), StringTable2.Get(462369441)));
		}
	}

	void HandleGetClanMembersSucceeded(ClanDataResponse clanDataResponse)
	{
		// The rank controls are set as ToggleButtonsVisibleForRank sets them for a plain member,
		// and leave and create-clan are hidden.
		int numberOfClanMembers = clanDataResponse.ClanInfo.ClanSize;
		ClanType clanType = clanDataResponse.ClanInfo.ClanType;

		DispatchGenericMessage(new GenericComponentMessage(MessageType.Show, StringTable2.Get(462396988), StringTable2.Get(462369431)));
		DispatchGenericMessage(new GenericComponentMessage(MessageType.Hide, StringTable2.Get(462396988), StringTable2.Get(462379117)));
		DispatchGenericMessage(new GenericComponentMessage(MessageType.Hide, StringTable2.Get(462396988), StringTable2.Get(462380942)));
		DispatchGenericMessage(new GenericComponentMessage(MessageType.Hide, StringTable2.Get(462396988), StringTable2.Get(462380944)));
		DispatchGenericMessage(new GenericComponentMessage(MessageType.Show, StringTable2.Get(462396988), StringTable2.Get(462369441)));

		DispatchGenericMessage(new GenericComponentMessage(MessageType.Hide, StringTable2.Get(462396988), StringTable2.Get(462369558)));
		DispatchGenericMessage(new GenericComponentMessage(MessageType.Hide, StringTable2.Get(462396988), StringTable2.Get(462369587)));

		// A closed clan hides the join button. Otherwise it is shown, and it is disabled when you
		// are already in a clan or the clan has 50 or more members: 49 members and no clan leaves
		// it enabled, while 50 disables it.
		if (clanType != ClanType.Closed)
		{
			DispatchGenericMessage(new GenericComponentMessage(MessageType.Show, StringTable2.Get(462396988), StringTable2.Get(462369572)));

			if (_isInClan || (numberOfClanMembers >= 50))
			{
				DispatchGenericMessage(new GenericComponentMessage(MessageType.Disable, StringTable2.Get(462396988), StringTable2.Get(462369572)));
			}
			else
			{
				DispatchGenericMessage(new GenericComponentMessage(MessageType.Enable, StringTable2.Get(462396988), StringTable2.Get(462369572)));
			}
		}
		else
		{
			DispatchGenericMessage(new GenericComponentMessage(MessageType.Hide, StringTable2.Get(462396988), StringTable2.Get(462369572)));
		}

		LoadingOverlay.Hide();
	}

	void HandleGetClanMembersFailed(ServiceBehaviour error)
	{
		ErrorDialogData errorData = new ErrorDialogData(error.errorTitle, error.errorBody, Localization.Get(StringTable2.Get(462407479)));
		ErrorReporter.ShowErrorDialog(errorData, null, true);

		LoadingOverlay.Hide();
	}

	void ChecksAndUpdateClanMateContext(string clanMateUsername)
	{
		// The member action menu is offered only in your own clan's view.
		if (_clanViewMode != ClanViewMode.YourClan)
			return;

		// A player not found in the cached roster falls back to an offline, accepted member of
		// rank Member.
		ClanRole userRank = ClanRole.Member;
		bool userIsPending = false;
		bool userIsOnline = false;

		for (int i = 0; i < _cachedClanMembersResults.Length; i++)
		{
			if (_cachedClanMembersResults[i].PlayerName == clanMateUsername)
			{
				userRank = _cachedClanMembersResults[i].GetRank();
				userIsPending = _cachedClanMembersResults[i].GetMembershipState() == MembershipState.Pending;
				userIsOnline = _cachedClanMembersResults[i].IsOnline();
				break;
			}
		}

		// The actions offered come from comparing your rank with the selected player's rank and
		// state.
		MemberActions.ShowMemberActions(clanMateUsername, _yourClanRank, userRank, userIsPending, userIsOnline);
	}

	public void HandleLeaveButtonClicked()
	{
		// The leave confirmation stays open until OnLeaveClanConfirmed or OnLeaveClanCancelled
		// hides it.
		DispatchGenericMessage(new GenericComponentMessage(MessageType.Show, StringTable2.Get(462396988), StringTable2.Get(462379162)));
	}

	void OnLeaveClanConfirmed()
	{
		// The success callback repeats OnClanLeft's steps and also hides the overlay; failure
		// hides it and shows an error dialog.
		LoadingOverlay.Show(StringTable2.Get(462385230));
		LeaveClanRequest request = ((IServiceRequestFactory)RequestFactory).Create<LeaveClanRequest>();
		request.SetAnswer(new ServiceAnswer(() =>
		{
			_isInClan = false;
			SetupCorrectModeElements();

			SocialMessage tabChangeMessage = new SocialMessage(SocialMessageType.ChangeTabTypeAndSelect, string.Empty, new ChangeTabTypeData(0, ClanSectionType.CreateClan));
			Navigator.SendMessage(tabChangeMessage);

			_bubblingObjectChannel.BubbleSocialMessageUp(new SocialMessage(SocialMessageType.ClanLeft, string.Empty, null));

			Builder.Build<ResetCommand>().Execute();
			LoadingOverlay.Hide();
		}, HandleLeaveClanFailed)).Execute();

		// These fields are reset and saved as soon as the request starts, without waiting for its
		// answer, so a later RestoreState brings back the no-clan view.
		_clanViewMode = ClanViewMode.NoClan;
		_isInClan = false;
		_clanName = string.Empty;
		SaveState();
		DispatchGenericMessage(new GenericComponentMessage(MessageType.Hide, StringTable2.Get(462396988), StringTable2.Get(462379162)));
	}

	void OnLeaveClanCancelled()
	{
		// Cancelling only closes the confirmation; no request is sent.
		DispatchGenericMessage(new GenericComponentMessage(MessageType.Hide, StringTable2.Get(462396988), StringTable2.Get(462379162)));
	}

	void HandleGetYourClanMembersSucceeded(ClanDataResponse clanMembersResult)
	{
		// A null response marks you as out of a clan but changes no buttons.
		if(null != clanMembersResult)
		{
			int numberOfClanMembers = clanMembersResult.Members.Length;

			// The roster is copied into a new array, so later member lookups read this copy, not
			// the response's array.
			_cachedClanMembersResults = new ClanMember[clanMembersResult.Members.Length];
			Array.Copy(clanMembersResult.Members, _cachedClanMembersResults, clanMembersResult.Members.Length);

			_isInClan = true;
			_yourClanRank = ClanRole.Member;

			// The loop does not stop at a match, so if the username appears twice the last entry's
			// rank is used.
			for (int i = 0; i < clanMembersResult.Members.Length; ++i)
			{
				if (clanMembersResult.Members[i].PlayerName == Authentication.User.Instance().Username)
				{
					_yourClanRank = clanMembersResult.Members[i].GetRank();
				}
			}

			ToggleButtonsVisibleForRank();

			// A roster of 50 or more disables that button after the rank has set it, so the rank
			// cannot enable it again. For example, 49 members leaves it to the rank and 50
			// disables it.
			if (numberOfClanMembers >= 50)
			{
				DispatchGenericMessage(new GenericComponentMessage(MessageType.Disable, StringTable2.Get(462396988), StringTable2.Get(462369587)));
			}
			else if (_yourClanRank != ClanRole.Member)
			{
				DispatchGenericMessage(new GenericComponentMessage(MessageType.Enable, StringTable2.Get(462396988), StringTable2.Get(462369587)));
			}
		}
		else
		{
			// The overlay is hidden in both branches.
			_isInClan = false;
		}

		LoadingOverlay.Hide();
	}

	void ReloadClanMembersList()
	{
		// Used after summary loads, where invite buttons are left as they are.
		DispatchGenericMessage(new GenericComponentMessage(MessageType.RefreshData, StringTable2.Get(462396988), string.Empty));
	}

	/// <summary>
	/// The status is null until the platoon status has been fetched once; the invite buttons then
	/// keep their state.
	/// </summary>
	void ReloadClanMembersList(ClanStatusUpdate status)
	{
		// When a status is present, invite buttons are recomputed before the list redraw is
		// requested.
		if (status != null)
			UpdateClanMateSocialActivity(status);
		DispatchGenericMessage(new GenericComponentMessage(MessageType.RefreshData, StringTable2.Get(462396988), string.Empty));
	}

	void OnClanStatusUpdated(ClanStatusUpdate status)
	{
		// The presenter keeps the status so GetLastStatusUpdate can return it in later reloads and
		// invite changes.
		_clanMembersPresenter.UpdateStatus(status);
		UpdateClanMateSocialActivity(status);
		DispatchGenericMessage(new GenericComponentMessage(MessageType.UpdateView, StringTable2.Get(462396988), string.Empty));
	}

	void UpdateClanMateSocialActivity(ClanStatusUpdate status)
	{
		// Each row's invite button is recomputed from the status, the pending-invite flag, the
		// view mode and the row's member.
		for (int i = 0; i < _clanMembersPresenter.GetItemCount(); i++)
		{
			MemberItemView item = _clanMembersPresenter.GetItem<MemberItemView>(i);
			bool isInParty = false;

			// Party membership is checked only when the status has members and the row has a name;
			// otherwise it counts as not in a party.
			if (status.GetMemberCount() > 0 && !string.IsNullOrEmpty(item.Member.PlayerName))
			{
				isInParty = status.IsInParty(item.Member.PlayerName);
			}

			// Every condition must hold. A member count of exactly 5, a pending invite, a pending
			// or own row, or an offline row all turn the button off; for example, an accepted,
			// online clanmate with 3 members counted and no pending invite gets it enabled.
			item.SetInviteEnabled(status.CanInvite()
				&& !_hasPendingInvite
				&& _clanViewMode == ClanViewMode.YourClan
				&& !isInParty
				&& status.GetMemberCount() != 5
				&& item.Member.GetMembershipState() == MembershipState.Accepted
				&& Authentication.User.Instance().Username != item.Member.PlayerName
				&& item.OnlineStatus);
		}
	}

	void HandleLeaveClanFailed(ServiceBehaviour message)
	{
		// The overlay is hidden before the error dialog opens.
		LoadingOverlay.Hide();

		ErrorDialogData errorData = new ErrorDialogData(message.errorTitle, message.errorBody, Localization.Get(StringTable2.Get(462407479)));
		ErrorReporter.ShowErrorDialog(errorData, null, true);
	}

	void HandleJoinClanFailed(ServiceBehaviour message)
	{
		LoadingOverlay.Hide();

		// The service error code is read as a SocialErrorReason, and three groups of reasons map
		// to three popup texts.
		SocialErrorReason error = (SocialErrorReason)message.errorCode;
		bool showPopup = true;

		switch (error)
		{
			case SocialErrorReason.STR_SOCIAL_REASON_INVALID_CLAN_INVITE:
				_invitePlayerResponce.PackData(StringTableBase<StringTable>.Instance.GetString(StringTable2.Get(462369482)));
				break;

			case SocialErrorReason.STR_SOCIAL_REASON_UNEXPECTED_ERROR:
				_invitePlayerResponce.PackData(StringTableBase<StringTable>.Instance.GetString(StringTable2.Get(462381079)));
				break;

			case SocialErrorReason.STR_SOCIAL_REASON_NO_INVITE:
			case SocialErrorReason.STR_SOCIAL_REASON_CLAN_INVITE_NOT_FOUND:
				_invitePlayerResponce.PackData(StringTableBase<StringTable>.Instance.GetString(StringTable2.Get(462369519)));
				break;

			default:
				// Any other reason shows no popup; the overlay has already been hidden.
				showPopup = false;
				break;
		}

		if (showPopup)
		{
			// The popup is shown first and then receives the text packed above.
			DispatchGenericMessage(new GenericComponentMessage(MessageType.Show, string.Empty, StringTable2.Get(462400073)));
			DispatchGenericMessage(new GenericComponentMessage(MessageType.SetData, StringTable2.Get(462380984), string.Empty, _invitePlayerResponce));
		}
	}

	void HandleJoinClanSucceeded(ClanDataResponse clanDataResponse)
	{
		// The clan name given to OnClanJoined comes from the response, not from _clanName.
		LoadingOverlay.Hide();

		OnClanJoined(clanDataResponse.ClanInfo.ClanName);
	}

	/// <summary>
	/// Holds the name, in-clan flag and view mode captured by SaveState for RestoreState to copy
	/// back.
	/// </summary>
	sealed class SavedState
	{
		public string ClanName;
		public bool IsInClan;
		public ClanViewMode ViewMode;

		public SavedState(string clanName, bool isInClan, ClanViewMode viewMode)
		{
			ClanName = clanName;
			IsInClan = isInClan;
			ViewMode = viewMode;
		}
	}
}
