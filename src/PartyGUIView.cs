using Svelto.SignalChain;
using UnityEngine;

/// <summary>
/// The party panel: its styles by screen, its bounds and height; it sends its controller's
/// messages to its parts and hands what they send up to the controller.
/// </summary>
internal sealed class PartyGUIView : MonoBehaviour, IChainListener, IChainRoot
{
	public PartyGUIStyle[] styles = new PartyGUIStyle[0];
	public UIWidget panelBounds;
	public int panelHeight;
	PartyPanelController controller;
	SignalChain signal;

	public void InjectController(PartyPanelController panelController)
	{
		controller = panelController;
	}

	public void BuildSignal()
	{
		signal = new SignalChain(transform);
	}

	public void Broadcast(object message)
	{
		signal.Broadcast(message);
	}

	public void DeepBroadcast(object message)
	{
		signal.DeepBroadcast(message);
	}

	public void Listen(object message)
	{
		controller.HandleUiEvent(message);
	}
}
