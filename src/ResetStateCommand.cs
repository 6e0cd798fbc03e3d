using Svelto.Command;
using Svelto.IoC;

/// <summary>
/// Command that calls aaxb on the injected service.
/// </summary>
internal sealed class ResetStateCommand : ICommand
{
    private bxa _service;

    [Inject]
    internal bxa Service
    {
        private get { return _service; }
        set { _service = value; }
    }

    public void Execute() { Service.aaxb(); }
}
