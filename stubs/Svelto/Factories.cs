// Stand-in for Svelto.Factories: builds GameObjects from the prefabs the engine stand-in holds, or as copies of a prefab object, and injects their behaviours from the context's container.
using Svelto.IoC;
using UnityEngine;

namespace Svelto.Factories
{
	public interface IGameObjectFactory
	{
		GameObject Build(string prefabName);
		GameObject Build(GameObject prefab);
	}

	public sealed class GameObjectFactory : IGameObjectFactory
	{
		readonly IContainer container;

		public GameObjectFactory(IContainer container)
		{
			this.container = container;
		}

		public GameObject Build(string prefabName)
		{
			return Injected(PlaceholderPrefabs.Instantiate(prefabName));
		}

		public GameObject Build(GameObject prefab)
		{
			return Injected(Object.Instantiate(prefab));
		}

		/// <summary>
		/// Every behaviour on the built object and its children gets its dependencies.
		/// </summary>
		GameObject Injected(GameObject built)
		{
			foreach (MonoBehaviour behaviour in built.GetComponentsInChildren<MonoBehaviour>())
				container.Inject(behaviour);
			return built;
		}
	}
}
