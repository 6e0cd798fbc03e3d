// Stand-in for Svelto.Factories: builds GameObjects from the prefabs the engine stand-in holds.
using UnityEngine;

namespace Svelto.Factories
{
	public interface IGameObjectFactory
	{
		GameObject Build(string prefabName);
	}

	public sealed class GameObjectFactory : IGameObjectFactory
	{
		public GameObject Build(string prefabName)
		{
			return PlaceholderPrefabs.Instantiate(prefabName);
		}
	}
}
