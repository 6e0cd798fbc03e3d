// Stand-in for Svelto.Command: commands, injectable commands (typed, and the dispatcher's object-taking kind) and the command factory contract.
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

namespace Svelto.Command.Dispatcher
{
	/// <summary>
	/// A command the dispatcher hands its event's object to before executing it.
	/// </summary>
	public interface IInjectableCommand : ICommand
	{
		ICommand Inject(object dependency);
	}
}
