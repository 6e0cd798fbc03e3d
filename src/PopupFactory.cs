/// <summary>
/// Opens dialogs through the error reporter, which shows each in this host's log; the last one
/// opened is the one on screen.
/// </summary>
internal sealed class PopupFactory : IPopupFactory
{
	public ErrorDialogData current;

	public void Show(ErrorDialogData dialog)
	{
		current = dialog;
		ErrorReporter.ShowErrorDialog(dialog, null, false);
	}
}
