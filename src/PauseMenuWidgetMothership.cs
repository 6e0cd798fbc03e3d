/// <summary>
/// The pause menu's widget: shown in the style of where the game is, with a confirm-quit dialog
/// of its own.
/// </summary>
internal sealed class PauseMenuWidgetMothership : InteractionData
{
	internal enum PauseMenuStyle
	{
		InPlay,
		InMenu
	}

	internal PauseMenuStyle style;
	internal bool confirmQuitShown;

	public void Show(PauseMenuStyle menuStyle)
	{
		style = menuStyle;
		gameObject.SetActive(true);
	}

	/// <summary>
	/// Hiding the menu closes its dialog too.
	/// </summary>
	public void Hide()
	{
		confirmQuitShown = false;
		gameObject.SetActive(false);
	}

	public bool IsActive()
	{
		return gameObject.activeSelf;
	}

	public void ShowConfirmQuitDialog(bool show)
	{
		confirmQuitShown = show;
	}
}
