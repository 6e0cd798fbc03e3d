// Stand-in for Svelto.Factories: builds GameObjects from the prefabs the engine stand-in holds, or as copies of a prefab object.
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
		public GameObject Build(string prefabName)
		{
			return PlaceholderPrefabs.Instantiate(prefabName);
		}

		public GameObject Build(GameObject prefab)
		{
			return Object.Instantiate(prefab);
		}
	}
}
