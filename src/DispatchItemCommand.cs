/*
 * Command that, once injected with an ItemDependency, hands its item id to the registry's Dispatch
 * on Execute.
 */
using Svelto.Command;
using Svelto.IoC;

internal sealed class DispatchItemCommand : ICommand, Svelto.Command.Dispatcher.IInjectableCommand, IInjectableCommand<object>
{
    [Inject]
    public StatsObserverRegistry ItemService { private get; set; }

    public ICommand Inject(object dependency)
    {
        // Any other dependency type is stored as null.
        _dependency = dependency as ItemDependency;
        return this;
    }

    public void Execute()
    {
        ItemService.Dispatch(_dependency.itemId);
    }

    ItemDependency _dependency;
}
