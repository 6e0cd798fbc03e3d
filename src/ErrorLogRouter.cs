/// <summary>
/// Sends Unity log entries of type Exception or Assert to error dialogs whose action quits the
/// game. RegisterLogger adds HandleLog to UnityLoggerCallback, HandleLog drops every other log
/// type, and ReportError picks dialogs by text found in the message.
/// </summary>
internal sealed class ErrorLogRouter {
    public static void RegisterLogger() {
        UnityLoggerCallback.AddLogger(new System.Action<string, string, UnityEngine.LogType, System.Threading.Thread>(HandleLog));
    }

    public static void HandleLog(string message, string stackTrace, UnityEngine.LogType type, System.Threading.Thread thread) {
        if (type == UnityEngine.LogType.Exception || type == UnityEngine.LogType.Assert) {
            ReportError(message, stackTrace, type);
        }
    }

    private static void ReportError(string message, string stackTrace, UnityEngine.LogType type) {
        // Matches any of six listed exception codes anywhere in the message text; this dialog
        // takes localized strings and the stack trace.
        if (message.Contains(WebServices.UnrecoverableWebServicesException.CODE_ERROR) || message.Contains(WebServices.QuitDueToMaintenanceException.CODE_ERROR) || message.Contains(UnmanagedPhotonErrorException.CODE_ERROR) || message.Contains(ImpossibleToConnectException.CODE_ERROR) || message.Contains(DuplicateLoginException.CODE_ERROR) || message.Contains(PhotonConnectionException.CODE_ERROR)) {
            ErrorReporter.ShowErrorDialog(new ErrorDialogData(Localization.Get(StringTable2.aaia(462399218)), message, Localization.Get(StringTable2.aaia(462418334)), new System.Action(GameExit.Quit)), stackTrace, true);
        }
        // This check is independent of the one above: a message containing both a listed code and
        // the prefix calls ShowErrorDialog twice, and this call passes no stack trace.
        bool isKnownError = message.Contains(ErrorKeys.Prefix);
        if (isKnownError) {
            ErrorReporter.ShowErrorDialog(new ErrorDialogData(StringTableBase<StringTable>.Instance.GetString(StringTable2.aaia(462398979)), message, StringTableBase<StringTable>.Instance.GetString(StringTable2.aaia(462418334)), new System.Action(GameExit.Quit)), null, true);
        }
    }
}
