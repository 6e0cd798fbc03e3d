using System;
using System.Collections;

using Svelto.IoC;
using Svelto.ServiceLayer;

sealed class StartupSequence : ga
{
    ITutorialScreenController tutorialScreen;

    [Inject]
    internal ITutorialScreenController TutorialScreen
    {
        private get { return tutorialScreen; }
        set { tutorialScreen = value; }
    }

    /// <summary>
    /// Each wait loop yields one frame per check, so a condition that never becomes true stalls the
    /// sequence there. Shortcuts stay disabled until near the end.
    /// </summary>
    protected override IEnumerator CreateSequence()
    {
        argn.__nedd57646a16106ad05e79ff8(ShortCutMode.NoKeyboardInputAllowed);
        gdz();
        TutorialScreen.Preload();

        while (!TutorialScreen.CanGoNext())
            yield return null;
        TutorialScreen.GoNext();

        while (!TutorialScreen.IsTutorialCompleted())
            yield return null;
        argv.ahqb();

        while (!argv.ahpz())
            yield return null;
        arhe.__n3e1883f618b36bc35df80428();
        // Set true here and reset to false once the two waits below finish.
        argk.sjf(true);
        Utility.Console.LogWarning(StringTable2.aaia(462377857));

        while (!argk.sjh())
            yield return null;
        argk.skh();
        Utility.Console.LogWarning(StringTable2.aaia(462377888));

        while (argk.sji())
            yield return null;
        argk.sjf(false);

        if (diz.akng().aknh())
        {
            gan = gdx();
            yield return gan;
        }

        while (gao)
            yield return null;

        yield return argf.nja(new Action<ServiceBehaviour>(ErrorReporter.Report));

        yield return argz.akmi();

        argr.sxu();
        while (!argr.sxq())
            yield return null;

        // argv.ahpz is checked again here, because every service must be ready at the same moment.
        while (!AreServicesReady())
            yield return null;
        geb();

        while (argh.kle())
            yield return null;

        if (TutorialScreen.CanGoPrevious())
            TutorialScreen.ShowTutorial();

        Utility.Console.LogWarning(StringTable2.aaia(462377941));
        argn.__nedd57646a16106ad05e79ff8(ShortCutMode.AllShortCuts);
        argo.aild();
        argn.__nb79e708ebed83bf5f7f14baf();

        if (cyb.aicx)
        {
            // Cleared before gea runs, so gea runs at most once per set.
            cyb.aicx = false;
            gea();
        }
    }

    /// <summary>
    /// Stops at the first service that is not ready. It is polled once per frame.
    /// </summary>
    bool AreServicesReady()
    {
        if (!argf.niy())
            return false;
        if (!argv.ahpz())
            return false;
        if (!argi.kxg())
            return false;
        if (!argj.ajli())
            return false;
        if (!arhe.__nd2dadc8705198076a58ecfc0())
            return false;
        if (!arhf.__nd2dadc8705198076a58ecfc0())
            return false;

        return true;
    }
}
