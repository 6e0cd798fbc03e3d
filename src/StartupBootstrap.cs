/*
 * Preloads the tutorial screen at startup and waits until it can advance. Once the framework is
 * initialized, it runs a hard-synced check that shows the tutorial when the screen can go back,
 * and logs either outcome.
 */
using System.Collections;
using Svelto.Context;
using Svelto.IoC;

internal sealed class StartupBootstrap : StartupTaskBase, Svelto.Context.IWaitForFrameworkInitialization
{
    [Inject] internal ITutorialScreenController TutorialScreen { private get; set; }

    protected override IEnumerator CreateRoutine()
    {
        TutorialScreen.Preload();

        // Yields null on each pass and never finishes if CanGoNext stays false.
        while (TutorialScreen.CanGoNext() == false)
            yield return null;
    }

    void IWaitForFrameworkInitialization.OnFrameworkInitialized()
    {
        HardSync(TryShowTutorial);
    }

    void TryShowTutorial()
    {
        if (TutorialScreen.CanGoPrevious())
        {
            TutorialScreen.ShowTutorial();
            Utility.Console.Log(StringTable2.aaia(462348099));
        }
        else
        {
            Utility.Console.Log(StringTable2.aaia(462347917));
        }
    }
}
