/*
 * Sends the injected ItemSnapshot over the network as a LockOnNotification event. Inject must run
 * before Execute, and a payload of another type is sent as null.
 */
using Network.Events;
using Svelto.Command;
using Svelto.IoC;

sealed class LockOnNotificationCommand : ICommand, Svelto.Command.Dispatcher.IInjectableCommand, IInjectableCommand<object>
{
    ItemSnapshot notification;
    INetworkCommandSender eventDispatcher;

    [Inject]
    public INetworkCommandSender EventDispatcher
    {
        private get { return eventDispatcher; }
        set { eventDispatcher = value; }
    }

    public ICommand Inject(object payload)
    {
        notification = payload as ItemSnapshot;
        return this;
    }

    public void Execute()
    {
        EventDispatcher.SendNetworkCommand(NetworkEvent.LockOnNotification, notification);
    }
}
