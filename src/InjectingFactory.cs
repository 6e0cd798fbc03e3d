using System;
using Svelto.IoC;

/// <summary>
/// Builds objects of a given type with constructor arguments, then fills their injected
/// dependencies from the container.
/// </summary>
internal sealed class InjectingFactory
{
	[Inject]
	internal IContainer Container { private get; set; }

	public object Create(Type type, params object[] arguments)
	{
		return Container.Inject(Activator.CreateInstance(type, arguments));
	}
}
