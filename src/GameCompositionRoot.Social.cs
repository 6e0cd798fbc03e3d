using System.Collections.Generic;
using Mothership;
using Mothership.GUI.Clan;
using Mothership.GUI.Social;
using Robocraft.GUI;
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
		container.BindSelf<SocialNavigator>();
		container.BindSelf<MemberActionHandler>();
		container.BindSelf<ClanPanelController>();
		container.Bind<IOwnClan>().AsSingle<OwnClan>();
		container.BindSelf<PresetAvatarLoader>();
		container.BindSelf<ClanAvatarAtlasBuilder>();
		container.BindSelf<AvatarAtlasBuilder>();
		container.BindSelf<PartyPanelController>();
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
		Forward<ClanRefreshRequest, ClanRefreshRequest>(modules);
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
		container.Inject(Child(root, "EscMenu").AddComponent<EscMenuToggle>());

		FriendScreen friendScreen = Child(root, "FriendScreen").AddComponent<FriendScreen>();
		FriendScreenController friendScreenController = container.Build<FriendScreenController>();
		friendScreenController.SetFriendScreen(friendScreen);
		friendScreen.InjectController(friendScreenController);
		container.Build<FriendsListPresenter>().Initialize(Child(friendScreen.gameObject, "FriendNotificationsBox").AddComponent<NotificationsBoxView>());
		container.Build<FriendListController>();
		BuildClanScreen(root);
		container.Build<ClanAvatarAtlasBuilder>();
		container.Build<AvatarAtlasBuilder>();
		BuildPartyPanel();
	}

	/// <summary>
	/// The party panel sits under the top bar in the garage and lower, without taking clicks,
	/// during the battle countdown.
	/// </summary>
	void BuildPartyPanel()
	{
		GameObject panel = Child(context.gameObject, "PartyPanel");
		PartyGUIView view = panel.AddComponent<PartyGUIView>();
		view.panelBounds = panel.AddComponent<UIWidget>();
		view.panelHeight = 300;
		view.styles = new[]
		{
			new PartyGUIStyle { context = GuiScreens.Garage, top = -100, allowMouseInteraction = true },
			new PartyGUIStyle { context = GuiScreens.BattleCountdown, top = -400 }
		};
		PartyPanelController controller = container.Build<PartyPanelController>();
		controller.SetView(view);
		view.InjectController(controller);
	}

	/// <summary>
	/// The your-clan tab: its leave, join and create buttons, the leave confirmation dialog, the
	/// create-clan tab's popup with the clan's name field and type list (every clan type), and the
	/// popup that answers.
	/// </summary>
	void BuildClanScreen(GameObject root)
	{
		GameObject screen = Child(root, "ClanScreen");
		foreach (int button in new[] { 462369558, 462369572, 462369587 })
			ShowHide(Button(screen, StringTable2.Get(button)));
		GameObject dialog = Child(screen, ClanGUIStrings.LEAVE_CONFIRMATION_DIALOG);
		dialog.AddComponent<ConfirmationDialogView>();
		container.Build<ConfirmationDialogBinder>().SetGameObject(dialog);
		Button(dialog, StringTable2.Get(462369660));
		Button(dialog, StringTable2.Get(462369600));
		dialog.SetActive(false);

		GameObject createTab = Child(screen, "CreateClanTab");
		GameObject create = PopUp(createTab, StringTable2.Get(462379589));
		UIInput nameField = Child(create, "ClanNameField").AddComponent<UIInput>();
		DispatchOnEditableTextFieldChange nameChanged = nameField.gameObject.AddComponent<DispatchOnEditableTextFieldChange>();
		nameChanged.messageType = SocialMessageType.ClanNameEntered;
		nameField.onChange = nameChanged.OnChanged;
		UIPopupList typeList = Child(create, ClanGUIStrings.YourClan.CLAN_TYPE_POPUP_LIST).AddComponent<UIPopupList>();
		DispatchOnPopupListChange typeChanged = typeList.gameObject.AddComponent<DispatchOnPopupListChange>();
		typeChanged.messageType = SocialMessageType.ClanTypeSelected;
		typeList.onChange = typeChanged.OnChanged;
		foreach (SocialServiceLayer.ClanType type in System.Enum.GetValues(typeof(SocialServiceLayer.ClanType)))
			typeList.AddItem(type.ToString(), new ClanTypeDataContainer(type));
		PopUp(screen, StringTable2.Get(462400073));

		screen.AddComponent<YourClanView>().InjectController(container.Build<ClanPanelController>());
		createTab.AddComponent<CreateClanView>().InjectController(container.Build<CreateClanController>());
	}

	GameObject Button(GameObject parent, string name)
	{
		GameObject button = Child(parent, name);
		button.AddComponent<ButtonView>();
		container.Build<ClanButtonBinder>().SetGameObject(button);
		return button;
	}

	static void ShowHide(GameObject target)
	{
		ShowHideIfGenericMessageReceived showHide = target.AddComponent<ShowHideIfGenericMessageReceived>();
		Serialize(showHide, "objectName", target.name);
		Serialize(showHide, "showMessageType", MessageType.Show);
		Serialize(showHide, "hideMessageType", MessageType.Hide);
	}

	/// <summary>
	/// A hidden popup, named as the messages that show it name it, with the elements its factory
	/// makes.
	/// </summary>
	GameObject PopUp(GameObject parent, string name)
	{
		GameObject popUp = Child(parent, name);
		PopUpView view = popUp.AddComponent<PopUpView>();
		Serialize(view, "name", name);
		PopUpController controller = container.Build<PopUpController>();
		controller.SetView(view);
		view.InjectController(controller);
		GameObject button = ((PopUpElementFactory)System.Activator.CreateInstance(view.guiElementFactoryType)).BuildButton(view);
		container.Build<ClanButtonBinder>().SetGameObject(button);
		popUp.SetActive(false);
		return popUp;
	}

	/// <summary>
	/// Sets a component's serialized field, as loading its scene does.
	/// </summary>
	static void Serialize(object component, string field, object value)
	{
		component.GetType().GetField(field, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Public).SetValue(component, value);
	}

	static GameObject Child(GameObject parent, string name)
	{
		GameObject child = new GameObject(name);
		child.transform.parent = parent.transform;
		return child;
	}
}
