/*
 * Drives a notifications box that lists the player's friends. Initialize creates friend and invite
 * data sources over the injected request service, binds the friend data to the view, starts
 * loading both, and then subscribes to several social events. Each update path, whether an event
 * subscription or a FriendListMessage, ends in UpdateFriendList, which reloads both sources,
 * writes the given list into the friend data and asks the view to refresh. When both loads finish,
 * the number of pending invites decides whether the view shows its alert. The subscriptions are
 * disposed when the framework is destroyed.
 */
using System.Collections.Generic;
using Fabric;
using Mothership.GUI.Social;
using Robocraft.GUI;
using Svelto.Context;
using Svelto.IoC;
using Svelto.ServiceLayer;
using Svelto.Tasks;
using UnityEngine;

internal sealed class FriendsListPresenter : NotificationsBoxPresenter, IWaitForFrameworkDestruction
{
	AcceptedFriendListData friendsData;
	FriendInviteListData invitesData;
	DataSubscriptions subscriptions;

	[Inject]
	internal FriendListBinder ViewBinder { private get; set; }

	[Inject]
	internal IDataProvider SubscriptionFactory { private get; set; }

	[Inject]
	internal ServiceRequestFactory FriendRequestService { private get; set; }

	public override void PlayNotificationSound(GameObject target)
	{
		EventManager.Instance.PostEvent(AudioFabricEvent.StringEvents[136], EventAction.PlaySound, null, target);
	}

	public override void Initialize(NotificationsBoxView view)
	{
		base.Initialize(view);
		friendsData = new AcceptedFriendListData(FriendRequestService);
		invitesData = new FriendInviteListData(FriendRequestService);
		// Both data sources exist before the first load, and subscriptions start only after it, so
		// no event handler can run before friendsData and invitesData are set.
		ViewBinder.Bind(view, friendsData);
		RefreshData();
		subscriptions = SubscriptionFactory.GetData();
		Subscribe();
	}

	public void OnFrameworkDestroyed()
	{
		subscriptions.Dispose();
	}

	void Subscribe()
	{
		// All six subscriptions end in UpdateFriendList. The friend-changed handler ignores the
		// single changed Friend and uses only the full list.
		subscriptions.Subscribe<IFriendChangedEvent, Friend, IList<Friend>>(OnFriendChanged, null);
		subscriptions.Subscribe<IFriendInviteReceivedEvent, FriendListUpdate>(UpdateFriendList, null);
		subscriptions.Subscribe<cr, FriendListUpdate>(UpdateFriendList, null);
		subscriptions.Subscribe<ISocialEventSubscriber, FriendListUpdate>(UpdateFriendList, null);
		subscriptions.Subscribe<cbk, FriendListUpdate>(UpdateFriendList, null);
		subscriptions.Subscribe<cfb, FriendListUpdate>(UpdateFriendList, null);
	}

	void UpdateFriendList(IList<Friend> friends)
	{
		RefreshData();
		// RefreshData only schedules the loads on the TaskRunner, so SetFriends applies the given
		// list right away.
		friendsData.SetFriends(friends);
		SendToView(new GenericComponentMessage(MessageType.RefreshData, view.Name, string.Empty));
	}

	void UpdateFriendList(FriendListUpdate update)
	{
		UpdateFriendList(update.friends);
	}

	void OnFriendChanged(Friend friend, IList<Friend> friends)
	{
		UpdateFriendList(friends);
	}

	public override void HandleComponentMessage(GenericComponentMessage message)
	{
	}

	public override void HandleMessage(object message)
	{
		if (message is FriendListMessage)
		{
			UpdateFriendList((message as FriendListMessage).GetFriends());
		}
	}

	void RefreshData()
	{
		ParallelTaskCollection tasks = new ParallelTaskCollection();
		tasks.Add(friendsData.LoadData());
		tasks.Add(invitesData.LoadData());
		// The alert is recomputed only after every load in the collection has finished, so it
		// counts fresh invite data.
		tasks.onComplete += UpdatePendingInvitesAlert;
		TaskRunner.Instance.Run(tasks);
	}

	void UpdatePendingInvitesAlert()
	{
		int count = invitesData.GetItemCount();
		int pendingInvites = 0;
		// Only invites with InvitePending status are counted. For example, three invites with one
		// pending give 1, and the alert is shown.
		for (int i = 0; i < count; i++)
		{
			FriendInviteEntry invite = invitesData.GetItem<FriendInviteEntry>(i);
			if (invite.friend.InviteStatus == FriendInviteStatus.InvitePending)
			{
				pendingInvites++;
			}
		}

		view.ShowAlert(pendingInvites > 0);
		SendToView(new GenericComponentMessage(MessageType.RefreshData, view.Name, string.Empty));
	}
}
