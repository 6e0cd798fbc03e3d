/// <summary>
/// A message about the game's screens, such as the escape menu.
/// </summary>
internal sealed class ScreenMessage
{
	internal enum ScreenAction
	{
		EscMenuOpened,
		ToggleEscMenu
	}

	readonly ScreenAction action;

	public ScreenMessage(ScreenAction action, object data)
	{
		this.action = action;
	}

	public ScreenAction GetAction()
	{
		return action;
	}
}
