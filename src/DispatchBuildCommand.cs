using Svelto.Command;
using Svelto.Command.Dispatcher;
using Svelto.IoC;

internal sealed class DispatchBuildCommand : ICommand, IInjectableCommand, IInjectableCommand<object>
{
    private dgb _payload;

    private CommandFactory _dispatcher;

    public DispatchBuildCommand() { }

    [Inject]
    public CommandFactory Dispatcher
    {
        private get { return _dispatcher; }
        set { _dispatcher = value; }
    }

    public ICommand Inject(object payload)
    {
        _payload = payload as dgb;
        return this;
    }

    /// <summary>
    /// Spawns one record owned as an AI projectile; throws if Inject received a payload of another
    /// type.
    /// </summary>
    public void Execute()
    {
        var record = new SpawnRecord(_payload.umn, _payload.ajte(), 1u, OwnerReference.AIProjectile);
        Dispatcher.Build<dnz>().Inject(ref record).Execute();
    }
}
