using Mothership.GUI.Clan;
using Robocraft.GUI;

/// <summary>
/// Shows and hides its dialog when a generic message names the dialog.
/// </summary>
internal sealed class ConfirmationDialogController
{
	ConfirmationDialogView view;

	public void SetView(ConfirmationDialogView dialogView)
	{
		view = dialogView;
	}

	public void HandleMessage(object message)
	{
		GenericComponentMessage componentMessage = message as GenericComponentMessage;
		if (componentMessage == null || componentMessage.Target != view.viewName)
			return;
		if (componentMessage.Message == MessageType.Show)
			view.gameObject.SetActive(true);
		else if (componentMessage.Message == MessageType.Hide)
			view.gameObject.SetActive(false);
	}
}
