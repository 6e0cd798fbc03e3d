using Mothership;
using Robocraft.GUI;
using Svelto.SignalChain;
using UnityEngine;

/// <summary>
/// The friend screen: a main panel that opens and closes, a small and a large layout, and the
/// chain messages it hands its controller. It tells the controller when the window height
/// changes.
/// </summary>
internal sealed class FriendScreen : MonoBehaviour, IChainListener, IAnchorUISource
{
	public int screenSizeSwitchHeight = 720;
	public bool minimized;
	GameObject mainPanel;
	FriendScreenController controller;
	int lastHeight;

	public void InjectController(FriendScreenController screenController)
	{
		controller = screenController;
	}

	void Awake()
	{
		mainPanel = new GameObject("MainPanel");
		mainPanel.transform.parent = transform;
		mainPanel.SetActive(false);
	}

	void Start()
	{
		lastHeight = Screen.height;
	}

	void Update()
	{
		if (Screen.height == lastHeight)
			return;
		int previousHeight = lastHeight;
		lastHeight = Screen.height;
		controller.OnScreenHeightChanged(previousHeight, lastHeight);
	}

	public void Listen(object message)
	{
		if (message is SocialMessage)
			controller.HandleSocialMessage((SocialMessage)message);
		else if (message is GenericComponentMessage)
			controller.OnGenericMessage((GenericComponentMessage)message);
	}

	public bool IsActive()
	{
		return mainPanel.activeSelf;
	}

	public void ShowMainPanel()
	{
		mainPanel.SetActive(true);
	}

	public void HideMainPanel()
	{
		mainPanel.SetActive(false);
	}

	public void Minimize()
	{
		minimized = true;
	}

	public void Maximize()
	{
		minimized = false;
	}

	public void BubbleSocialMessage(SocialMessage message)
	{
		new BubbleSignal<IChainRoot>(transform).Dispatch(message);
	}

	/// <summary>
	/// Sends the message to everything inside the screen.
	/// </summary>
	public void SendFriendMessage(SocialMessage message)
	{
		new SignalChain(transform).DeepBroadcast(message);
	}
}
