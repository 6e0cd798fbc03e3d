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
		string text = data.title + ": " + data.body + " [" + data.buttonText + "]" + (data.alternativeText != null ? " [" + data.alternativeText + "]" : string.Empty);
		if (logError && stackTrace != null)
			text += System.Environment.NewLine + stackTrace;
		UnityEngine.Debug.LogError(text);
	}

	/// <summary>
	/// A failed request's dialog: retry, and the request's alternative when it has one. A failure
	/// with a known reason shows the reason's text instead of the request's error body.
	/// </summary>
	public static void Report(ServiceBehaviour behaviour)
	{
		string body = behaviour.reasonID != ErrorReason.STR_REASON_CODE_NONE ? StringTableBase<StringTable>.Instance.GetString(behaviour.reasonID.ToString()) : behaviour.errorBody;
		ShowErrorDialog(new ErrorDialogData(behaviour.errorTitle, body, StringTableBase<StringTable>.Instance.GetString(StringTable2.aaia(462405065)), behaviour.alternativeText, behaviour.MainBehaviour, behaviour.Alternative), null, true);
	}
}
