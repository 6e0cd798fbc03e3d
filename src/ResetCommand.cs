/// <summary>
/// Passes null to the injected target's SetClan each time it runs.
/// </summary>
internal sealed class ResetCommand : Svelto.Command.ICommand
{
    private IOwnClan target;

    public ResetCommand()
    {
    }

    [Svelto.IoC.Inject]
    internal IOwnClan Target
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
        Target.SetClan(null);
    }
}
