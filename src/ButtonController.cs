using Mothership.GUI.Clan;
using Robocraft.GUI;
using Svelto.SignalChain;

/// <summary>
/// A button's controller: a click is bubbled up the interface as the button's name.
/// </summary>
internal sealed class ButtonController
{
	ButtonView view;

	public void SetView(ButtonView buttonView)
	{
		view = buttonView;
	}

	public void OnClicked()
	{
		new BubbleSignal<IChainRoot>(view.transform).Dispatch(new GenericComponentMessage(MessageType.ButtonClicked, view.name, string.Empty));
	}
}
