/*
 * Builds a ProxyCommand through the injected command factory and executes it at once, passing no
 * input.
 */
using Svelto.IoC;

internal sealed class ProxyCommandRunner
{
    [Inject]
    public DisconnectInfo Config
    {
        private get;
        set;
    }

    [Inject]
    public CommandFactory CommandFactory
    {
        private get;
        set;
    }

    public void RunCommand()
    {
        ProxyCommand command = this.CommandFactory.Build<ProxyCommand>();
        command.Execute();
    }
}
