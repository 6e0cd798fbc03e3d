/// <summary>
/// The buttons a GUI component is told were pressed.
/// </summary>
internal enum ButtonType
{
	QuitGame,
	Confirm,
	Cancel,
	ResumeGame
}
