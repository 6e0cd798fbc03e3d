/*
 * Resets stored progress and then records the reset in the feature flags; both injected properties
 * must be set before Execute runs.
 */
using Svelto.Command;
using Svelto.IoC;

sealed class ResetProgressCommand : ICommand
{
    public ResetProgressCommand()
    {
    }

    [Inject]
    public ProgressStorage Progress { private get; set; }

    [Inject]
    public FeatureFlags Flags { private get; set; }

    public void Execute()
    {
        Progress.ResetProgress();
        Flags.SetProgressReset(true);
    }
}
