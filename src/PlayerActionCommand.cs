/*
 * Command that forwards an injected PlayerAction's two parts to CubeActionService.DispatchAction.
 */
using Svelto.Command;

internal sealed class PlayerActionCommand : ICommand, Svelto.Command.Dispatcher.IInjectableCommand, IInjectableCommand<object>
{
    PlayerAction playerAction;
    CubeActionService cubeService;

    [Svelto.IoC.Inject]
    internal CubeActionService CubeService
    {
        private get { return cubeService; }
        set { cubeService = value; }
    }

    public ICommand Inject(object context)
    {
        // Any other context type leaves playerAction null; Inject must run before Execute.
        playerAction = context as PlayerAction;
        return this;
    }

    public void Execute()
    {
        CubeService.DispatchAction(playerAction.GetFirst(), playerAction.GetSecond());
    }
}
