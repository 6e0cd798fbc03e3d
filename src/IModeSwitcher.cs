/*
 * Holds a Mode that steps to the next or previous value or resets, with add and remove calls for
 * Mode change listeners.
 */
using UI.Core;
using System;

internal interface IModeSwitcher
{
    void AddModeChangedListener(Action<Mode> listener);
    void RemoveModeChangedListener(Action<Mode> listener);
    Mode GetMode();
    void NextMode();
    void PreviousMode();
    void ResetMode();
}
