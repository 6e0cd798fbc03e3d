using System.Collections.Generic;
using Mothership.GUI.Social;
using SocialServiceLayer.Photon;
using UnityEngine;

/// <summary>
/// The social part of the menu: friends, clans and platoons, their requests' listeners, the social
/// server's events and the social interface under the context's object.
/// </summary>
internal sealed partial class GameCompositionRoot
{
	void BindSocial()
	{
		container.Bind<IDataProvider>().AsInstance(new ModelViewFactory(EventDispatcher.GetInstance()));
		container.BindSelf<PartyInviteChannel>();
		container.Bind<IAlertManager>().AsSingle<PartyInviteChannel>();
		container.Bind<IPopupFactory>().AsSingle<PopupFactory>();
		container.BindSelf<FriendListController>();
		container.BindSelf<SocialViewController>();
		container.BindSelf<FriendScreenController>();
		container.BindSelf<FriendsListPresenter>();
	}

	/// <summary>
	/// Hands each social event module's findings on to the event dispatcher, under the module's
	/// interface, and the social server's events to the modules.
	/// </summary>
	void StartSocialEvents(Dictionary<System.Type, IModule> modules)
	{
		Forward<ISocialEventSubscriber, FriendListUpdate>(modules);
		Forward<FriendRequestSignal, string>(modules);
		Forward<FriendAddedSignal, string>(modules);
		Forward<PartyLeftSignal, PartyLeftSignal>(modules);
		Forward<PartyUpdatedEvent, PartyStatus>(modules);
		new EventHandlerBase<SocialEventCode>(ServiceConnection.Social, EventRegistry.GetInstance().GetSocialEvents());
	}

	static void Forward<TModule, TData>(Dictionary<System.Type, IModule> modules) where TModule : IDependentModule<TData>
	{
		((TModule)modules[typeof(TModule)]).AddListener(data => EventDispatcher.GetInstance().Dispatch<TModule, TData>(data));
	}

	/// <summary>
	/// The social root hears what its parts bubble up and sends their messages down; the friend
	/// screen and its notifications box sit below it.
	/// </summary>
	void BuildSocialGui()
	{
		GameObject root = Child(context.gameObject, SocialGUIStrings.SOCIAL_ROOT);
		SocialGUIView view = root.AddComponent<SocialGUIView>();
		SocialViewController socialController = container.Build<SocialViewController>();
		socialController.SetView(view);
		view.InjectController(socialController);

		FriendScreen friendScreen = Child(root, "FriendScreen").AddComponent<FriendScreen>();
		FriendScreenController friendScreenController = container.Build<FriendScreenController>();
		friendScreenController.SetFriendScreen(friendScreen);
		friendScreen.InjectController(friendScreenController);
		container.Build<FriendsListPresenter>().Initialize(Child(friendScreen.gameObject, "FriendNotificationsBox").AddComponent<NotificationsBoxView>());
		container.Build<FriendListController>();
	}

	static GameObject Child(GameObject parent, string name)
	{
		GameObject child = new GameObject(name);
		child.transform.parent = parent.transform;
		return child;
	}
}
