/*
 * Runs startup as a coroutine that polls each condition once per resume and moves on only when it
 * holds. It blocks keyboard shortcuts, walks the tutorial screen forward, then connects web
 * services, social services and the lobby startup session in order. After that session is handed
 * on and released, it may run an optional step, registers the error reporter as failure handler,
 * and waits for the lobby and player sessions. It then waits until AreServicesReady passes.
 * Shortcuts come back only at the end, after which any pending startup request runs.
 */
using System;
using System.Collections;

using Svelto.IoC;
using Svelto.ServiceLayer;

sealed class StartupSequence : StartupSequenceBase
{
    ITutorialScreenController tutorialScreen;

    [Inject]
    internal ITutorialScreenController TutorialScreen
    {
        private get { return tutorialScreen; }
        set { tutorialScreen = value; }
    }

    protected override IEnumerator CreateSequence()
    {
        // Input stays blocked for the whole sequence, and AllShortCuts is restored only near the
        // end.
        KeyboardShortcuts.SetMode(ShortCutMode.NoKeyboardInputAllowed);
        MarkRunning();
        TutorialScreen.Preload();

        while (!TutorialScreen.CanGoNext())
            yield return null;
        TutorialScreen.GoNext();

        while (!TutorialScreen.IsTutorialCompleted())
            yield return null;
        WebServicesConnection.Connect();

        while (!WebServicesConnection.IsConnected())
            yield return null;
        SocialServicesConnection.Connect();
        // The session is held before the waits, and the later IsHeld loop waits for something else
        // to release it before SetHeld(false) runs.
        LobbyStartupSession.SetHeld(true);
        Utility.Console.LogWarning(StringTable2.aaia(462377857));

        while (!LobbyStartupSession.IsConnected())
            yield return null;
        LobbyStartupSession.HandOn();
        Utility.Console.LogWarning(StringTable2.aaia(462377888));

        while (LobbyStartupSession.IsHeld())
            yield return null;
        LobbyStartupSession.SetHeld(false);

        if (OptionalStartupStep.GetInstance().IsEnabled())
        {
            optionalStep = CreateOptionalStep();
            yield return optionalStep;
        }

        // While holdBeforeErrorHook stays true, the sequence pauses before registering the failure
        // handler.
        while (holdBeforeErrorHook)
            yield return null;

        // AreServicesReady requires this handler, so without it the readiness loop below would
        // never finish.
        yield return StartupFailureHook.RegisterFailureHandler(new Action<ServiceBehaviour>(ErrorReporter.Report));

        yield return LobbyConnectionWait.WaitForConnection();

        LobbyPlayerSession.Open();
        while (!LobbyPlayerSession.IsOpen())
            yield return null;

        // WebServicesConnection.IsConnected is checked again here, because every service must be ready at the same moment.
        while (!AreServicesReady())
            yield return null;
        MarkServicesReady();

        while (StartupHold.IsHolding())
            yield return null;

        // The tutorial is shown only when the screen reports it can go back.
        if (TutorialScreen.CanGoPrevious())
            TutorialScreen.ShowTutorial();

        Utility.Console.LogWarning(StringTable2.aaia(462377941));
        KeyboardShortcuts.SetMode(ShortCutMode.AllShortCuts);
        StartupCompletion.MarkDone();
        KeyboardShortcuts.MarkShortcutsLive();

        if (PendingStartupRequest.IsSet)
        {
            // Cleared before RunPendingRequest runs, so RunPendingRequest runs at most once per set.
            PendingStartupRequest.IsSet = false;
            RunPendingRequest();
        }
    }

    /// <summary>
    /// Returns false at the first unmet condition, so all six must hold in one call for startup to
    /// continue.
    /// </summary>
    bool AreServicesReady()
    {
        if (!StartupFailureHook.HasFailureHandler())
            return false;
        if (!WebServicesConnection.IsConnected())
            return false;
        if (!LobbyReadyCheck.IsReady())
            return false;
        if (!WebServicesReadyCheck.IsReady())
            return false;
        if (!SocialServicesConnection.IsConnected())
            return false;
        if (!ChatConnection.IsConnected())
            return false;

        return true;
    }
}
