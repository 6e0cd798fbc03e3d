using Svelto.IoC;
using Svelto.SignalChain;
using UnityEngine;

/// <summary>
/// Hears the escape-menu toggle sent down the social GUI: it hides the pause menu when that is the
/// screen shown, else shows it through the screen manager and tells the chain's root it opened.
/// </summary>
internal sealed class EscMenuToggle : MonoBehaviour, IChainListener
{
	[Inject]
	internal IGuiScreenManager Screens { private get; set; }

	public void Listen(object message)
	{
		ScreenMessage screenMessage = message as ScreenMessage;
		if (screenMessage == null || screenMessage.GetAction() != ScreenMessage.ScreenAction.ToggleEscMenu)
			return;
		if (Screens.IsScreenOfType(GuiScreens.PauseMenu))
		{
			Screens.HideScreen(GuiScreens.PauseMenu);
			return;
		}
		Screens.ShowScreen(GuiScreens.PauseMenu);
		if (Screens.IsScreenOfType(GuiScreens.PauseMenu))
			new BubbleSignal<IChainRoot>(transform).Dispatch(new ScreenMessage(ScreenMessage.ScreenAction.EscMenuOpened, null));
	}
}
