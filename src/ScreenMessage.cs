/// <summary>
/// A message between the parts of a GUI screen: what to do, with its text.
/// </summary>
internal sealed class ScreenMessage
{
	public enum ScreenAction
	{
		FilterSelected,
		FilterCleared,
		RefreshFilters,
		DisableFilter,
		EnableFilter
	}

	readonly ScreenAction action;
	readonly string text;

	public ScreenMessage(ScreenAction action, string text)
	{
		this.action = action;
		this.text = text;
	}

	public ScreenAction GetAction()
	{
		return action;
	}

	public string GetText()
	{
		return text;
	}
}
