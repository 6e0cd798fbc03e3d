/*
 * Dialog contract: set its message, dismiss it, ask whether it is dismissed, and manage completion
 * listeners.
 */
using System;

internal interface IDialogControl
{
    void AddCompleteListener(Action listener);

    void RemoveCompleteListener(Action listener);

    void SetMessage(string message);

    void Dismiss();

    bool IsDismissed();
}
