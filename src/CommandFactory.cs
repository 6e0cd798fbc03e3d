using Svelto.IoC;

/// <summary>
/// Builds commands through the container, so each comes with its dependencies injected.
/// </summary>
internal sealed class CommandFactory
{
	readonly IContainer container;

	public CommandFactory(IContainer container)
	{
		this.container = container;
	}

	public T Build<T>() where T : class
	{
		return container.Build<T>();
	}
}
