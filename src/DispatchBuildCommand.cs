/*
 * Command that turns an AI projectile payload into a spawn record and runs an
 * AddSpawnRecordCommand for it.
 */
using Svelto.Command;
using Svelto.Command.Dispatcher;
using Svelto.IoC;

internal sealed class DispatchBuildCommand : ICommand, IInjectableCommand, IInjectableCommand<object>
{
    private AiProjectilePayload _payload;

    private CommandFactory _dispatcher;

    public DispatchBuildCommand() { }

    [Inject]
    public CommandFactory Dispatcher
    {
        private get { return _dispatcher; }
        set { _dispatcher = value; }
    }

    /// <summary>
    /// Execute requires an AiProjectilePayload here; a payload of any other type leaves _payload
    /// null.
    /// </summary>
    public ICommand Inject(object payload)
    {
        _payload = payload as AiProjectilePayload;
        return this;
    }

    public void Execute()
    {
        var record = new SpawnRecord(_payload.BotId, _payload.GetTargetId(), 1u, OwnerReference.AIProjectile);
        Dispatcher.Build<AddSpawnRecordCommand>().Inject(ref record).Execute();
    }
}
