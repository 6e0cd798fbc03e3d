/// <summary>
/// Opens dialogs.
/// </summary>
internal interface IPopupFactory
{
	void Show(ErrorDialogData dialog);
}
