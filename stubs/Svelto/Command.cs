// Stand-in for Svelto.Command: commands, injectable commands and the command factory contract.
namespace Svelto.Command
{
	public interface ICommand
	{
		void Execute();
	}

	public interface IInjectableCommand<T> : ICommand
	{
		ICommand Inject(T dependency);
	}

	public interface ICommandFactory
	{
		TCommand Build<TCommand>() where TCommand : ICommand, new();
	}
}
