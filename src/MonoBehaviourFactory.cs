using System;
using Svelto.IoC;

/// <summary>
/// Builds a MonoBehaviour with the given builder, then injects it from the container.
/// </summary>
internal sealed class MonoBehaviourFactory : IMonoBehaviourFactory
{
	[Inject]
	internal IContainer Container { private get; set; }

	public T Build<T>(Func<T> build) where T : UnityEngine.MonoBehaviour
	{
		return Container.Inject(build());
	}
}
