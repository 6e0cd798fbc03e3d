using System.Collections.Generic;

/// <summary>
/// Maps a module interface type to the implementation type to create. Subclasses register pairs
/// with Bind, and CreateModules builds one instance per pair.
/// </summary>
internal abstract class ContextBase : IContextRoot
{
	private readonly Dictionary<System.Type, System.Type> bindings = new Dictionary<System.Type, System.Type>();

	protected ContextBase()
	{
	}

	public Dictionary<System.Type, IModule> CreateModules()
	{
		// Sized to the binding count, since at most one module is created per binding.
		Dictionary<System.Type, IModule> dictionary = new Dictionary<System.Type, IModule>(bindings.Count);
		using (Dictionary<System.Type, System.Type>.Enumerator enumerator = bindings.GetEnumerator())
		{
			while (enumerator.MoveNext())
			{
				KeyValuePair<System.Type, System.Type> current = enumerator.Current;
				if (!current.Value.IsInstanceOfType(typeof(IModule)))
				{
					// Activator needs a public parameterless constructor. The new() constraint on
					// both Bind overloads ensures one exists.
					object obj = System.Activator.CreateInstance(current.Value);
					dictionary.Add(current.Key, (IModule)obj);
				}
				else
				{
					Utility.Console.LogError(string.Format(StringTable2.aaia(462360356), current.Value), true);
				}
			}
		}
		return dictionary;
	}

	protected void Bind<TInterface, TImplementation, TDependency>() where TInterface : IDependentModule<TDependency> where TImplementation : TInterface, new()
	{
		// Dictionary.Add throws ArgumentException if the same interface is bound twice, so each
		// interface maps to only one implementation.
		bindings.Add(typeof(TInterface), typeof(TImplementation));
	}

	protected void Bind<TInterface, TImplementation>() where TInterface : IModule where TImplementation : TInterface, new()
	{
		bindings.Add(typeof(TInterface), typeof(TImplementation));
	}
}
