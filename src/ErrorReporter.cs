using Svelto.ServiceLayer;

/// <summary>
/// Shows error dialogs; with no dialog window in this host, showing one writes it to the log.
/// </summary>
internal static class ErrorReporter
{
	/// <summary>
	/// With logError the stack trace, when given, is logged under the dialog.
	/// </summary>
	public static void ShowErrorDialog(ErrorDialogData data, string stackTrace, bool logError)
	{
		string text = data.title + ": " + data.body + " [" + data.buttonText + "]";
		if (logError && stackTrace != null)
			text += System.Environment.NewLine + stackTrace;
		UnityEngine.Debug.LogError(text);
	}

	public static void Report(ServiceBehaviour behaviour)
	{
		ShowErrorDialog(new ErrorDialogData(behaviour.errorTitle, behaviour.errorBody, behaviour.alternativeText, behaviour.Alternative), null, true);
	}
}
