/*
 * Command that sends its injected payload to the server as a HealSelf network event.
 */
using Network.Events;
using Svelto.Command;
using Svelto.Command.Dispatcher;
using Svelto.IoC;

internal sealed class HealSelfCommand : ICommand, IInjectableCommand, IInjectableCommand<object>
{
    private HealSelfPayload _payload;
    private INetworkCommandSender _network;
    [Inject]
    public INetworkCommandSender Network
    {
        private get { return _network; }
        set { _network = value; }
    }
    /// <summary>
    /// Inject must run before Execute; a payload that is not a HealSelfPayload becomes null.
    /// </summary>
    public ICommand Inject(object payload)
    {
        _payload = payload as HealSelfPayload;
        return this;
    }

    public void Execute()
    {
        Network.SendNetworkCommand(NetworkEvent.HealSelf, _payload);
    }
}
