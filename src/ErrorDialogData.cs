/// <summary>
/// What an error dialog shows: title, body, the button's text and what the button does.
/// </summary>
internal sealed class ErrorDialogData
{
	public readonly string title;
	public readonly string body;
	public readonly string buttonText;
	public readonly System.Action onButton;

	public ErrorDialogData(string title, string body, string buttonText, System.Action onButton)
	{
		this.title = title;
		this.body = body;
		this.buttonText = buttonText;
		this.onButton = onButton;
	}
}
