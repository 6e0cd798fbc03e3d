using Svelto.Command;
using Svelto.IoC;

/// <summary>
/// Stands in for the reset: runs ResetStateCommand, built fresh by the command factory.
/// </summary>
internal sealed class ProxyCommand : ICommand
{
	[Inject]
	internal CommandFactory Commands { private get; set; }

	public void Execute()
	{
		Commands.Build<ResetStateCommand>().Execute();
	}
}
