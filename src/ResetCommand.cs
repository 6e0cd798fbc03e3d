/// <summary>
/// Passes null to the injected target's mkv each time it runs.
/// </summary>
internal sealed class ResetCommand : Svelto.Command.ICommand
{
    private aaf target;

    public ResetCommand()
    {
    }

    [Svelto.IoC.Inject]
    internal aaf Target
    {
        private get
        {
            return target;
        }

        set
        {
            target = value;
        }
    }

    public void Execute()
    {
        Target.mkv(null);
    }
}
