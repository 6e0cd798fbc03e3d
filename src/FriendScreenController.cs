/*
 * Drives the friend screen from social messages. Opening it saves the current shortcut mode and
 * switches to all-except-Esc. Closing it restores the saved mode, hides the panel and bubbles a
 * friend-screen-closed message. SetFriendScreen must be called before the other methods, since
 * they read the stored view. It also relays friend messages, reports the screen as an anchor in
 * NotifyAnchorAndHide, and switches layouts when the height crosses the view's threshold.
 */
using System;
using Mothership;
using Robocraft.GUI;
using Svelto.IoC;
using Svelto.ServiceLayer;

internal sealed class FriendScreenController : IDependencyInjectable
{
	public Action<IAnchorUISource> OnAnchorSelected = delegate { };

	private FriendScreen friendScreen;

	/// <summary>
	/// Mode saved when the screen opens; it is restored only by HideIfActive.
	/// </summary>
	private ShortCutMode previousShortCutMode;

	private IGuiScreenManager shortCutManager;

	private IServiceRequestFactory requestFactory;

	[Inject]
	public IGuiScreenManager ShortCutManager
	{
		private get
		{
			return shortCutManager;
		}

		set
		{
			shortCutManager = value;
		}
	}

	[Inject]
	public IServiceRequestFactory RequestFactory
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

	public void OnDependenciesInjected()
	{
	}

	public void SetFriendScreen(FriendScreen view)
	{
		friendScreen = view;
	}

	public bool IsScreenActive()
	{
		return friendScreen.IsActive();
	}

	public ScreenHideResult NotifyAnchorAndHide()
	{
		OnAnchorSelected(friendScreen);
		friendScreen.HideMainPanel();
		return ScreenHideResult.Hidden;
	}

	public void OnGenericMessage(GenericComponentMessage message)
	{
	}

	public void HandleSocialMessage(Mothership.SocialMessage message)
	{
		switch (message.messageDispatched)
		{
		case SocialMessageType.MaximizeFriendScreen:
			// The maximize message toggles: it opens a hidden screen and closes a shown one.
			if (!friendScreen.IsActive())
			{
				previousShortCutMode = ShortCutManager.GetShortCutMode();
				ShortCutManager.SetShortCutMode(ShortCutMode.AllExceptEsc);
				friendScreen.ShowMainPanel();
				return;
			}
			HideIfActive();
			return;
		case SocialMessageType.MaximizeClanScreen:
			HideIfActive();
			return;
		case SocialMessageType.ClickedOutsideSocial:
			HideIfActive();
			return;
		case SocialMessageType.CloseSocialScreens:
			// A close request acts only when its extra detail equals this one string; any other
			// value is ignored.
			if (message.extraDetails == StringTable2.GetString(462384575))
			{
				HideIfActive();
				return;
			}
			return;
		default:
			return;
		}
	}

	private void HideIfActive()
	{
		if (friendScreen.IsActive())
		{
			ShortCutManager.SetShortCutMode(previousShortCutMode);
			friendScreen.HideMainPanel();
			friendScreen.BubbleSocialMessage(new Mothership.SocialMessage(SocialMessageType.FriendScreenClosed, string.Empty, null));
		}
	}

	public void SendFriendMessage(Mothership.SocialMessage message)
	{
		if (message != null)
		{
			friendScreen.SendFriendMessage(message);
		}
	}

	public void OnScreenHeightChanged(int previousHeight, int newHeight)
	{
		// Only a crossing of the threshold acts. With a switch height of 600, going from 700 to
		// 600 minimizes, 600 to 601 maximizes, and 500 to 550 does nothing.
		if (previousHeight > friendScreen.screenSizeSwitchHeight && newHeight <= friendScreen.screenSizeSwitchHeight)
		{
			friendScreen.Minimize();
			return;
		}
		if (previousHeight <= friendScreen.screenSizeSwitchHeight && newHeight > friendScreen.screenSizeSwitchHeight)
		{
			friendScreen.Maximize();
		}
	}
}
