/// <summary>
/// A message between the parts of a GUI screen, or about the game's screens such as the escape
/// menu: what to do, with its data.
/// </summary>
internal sealed class ScreenMessage
{
	internal enum ScreenAction
	{
		FilterSelected,
		FilterCleared,
		RefreshFilters,
		DisableFilter,
		EnableFilter,
		EscMenuOpened,
		ToggleEscMenu
	}

	readonly ScreenAction action;
	readonly object data;

	public ScreenMessage(ScreenAction action, object data)
	{
		this.action = action;
		this.data = data;
	}

	public ScreenAction GetAction()
	{
		return action;
	}

	public string GetText()
	{
		return data as string;
	}
}
