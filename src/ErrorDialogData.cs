/// <summary>
/// What an error dialog shows: title, body, and one or two buttons with their text and what each
/// does.
/// </summary>
internal sealed class ErrorDialogData
{
	public readonly string title;
	public readonly string body;
	public readonly string buttonText;
	public readonly string alternativeText;
	public readonly System.Action onButton;
	public readonly System.Action onAlternative;

	/// <summary>
	/// A dialog whose one button only closes it.
	/// </summary>
	public ErrorDialogData(string title, string body) : this(title, body, StringTableBase<StringTable>.Instance.GetString(StringTable2.aaia(462405065)), null)
	{
	}

	public ErrorDialogData(string title, string body, string buttonText) : this(title, body, buttonText, null)
	{
	}

	public ErrorDialogData(string title, string body, string buttonText, System.Action onButton) : this(title, body, buttonText, null, onButton, null)
	{
	}

	public ErrorDialogData(string title, string body, string buttonText, string alternativeText, System.Action onButton, System.Action onAlternative)
	{
		this.title = title;
		this.body = body;
		this.buttonText = buttonText;
		this.alternativeText = alternativeText;
		this.onButton = onButton;
		this.onAlternative = onAlternative;
	}
}
