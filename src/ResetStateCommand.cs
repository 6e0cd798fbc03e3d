using Svelto.Command;
using Svelto.IoC;

/// <summary>
/// Command that calls Reset on the injected service.
/// </summary>
internal sealed class ResetStateCommand : ICommand
{
    private IResettable _service;

    [Inject]
    internal IResettable Service
    {
        private get { return _service; }
        set { _service = value; }
    }

    public void Execute() { Service.Reset(); }
}
