using System.Collections.Generic;

/// <summary>
/// Runs dispatched requests: each pushed context sends its request at once and stays on the stack
/// until its request pops it.
/// </summary>
internal sealed class CommandHub
{
	static readonly CommandHub instance = new CommandHub();

	readonly Stack<CommandContext> contexts = new Stack<CommandContext>();

	public static CommandHub Instance()
	{
		return instance;
	}

	public void Push(CommandContext context)
	{
		contexts.Push(context);
		context.Run();
	}

	public void Pop()
	{
		contexts.Pop();
	}
}

/// <summary>
/// A dispatched request on its way through the hub.
/// </summary>
internal sealed class CommandContext
{
	readonly RequestBase2 request;

	public CommandContext(RequestBase2 request)
	{
		this.request = request;
	}

	public void Run()
	{
		request.Send(null);
	}
}
