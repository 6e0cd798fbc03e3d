/// <summary>
/// Shows a short message that goes away by itself; with no toast window in this host, showing one
/// writes it to the game's log.
/// </summary>
internal sealed class ToastPopup : Svelto.Command.ICommand
{
	string message;

	public ToastPopup SetMessage(string text)
	{
		message = text;
		return this;
	}

	public void Execute()
	{
		Utility.Console.Log("Toast: " + message);
	}
}
