/// <summary>
/// The buttons a GUI component is told were pressed, and what a panel button does.
/// </summary>
internal enum ButtonType
{
	QuitGame,
	Confirm,
	Cancel,
	ResumeGame,
	ShowAPanel
}
