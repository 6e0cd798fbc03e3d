// Stand-in for the game's prefab assets: each is a blank object carrying only the components the scripts look up on it.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class PlaceholderPrefabs
	{
		static readonly Dictionary<string, Action<GameObject>> prefabs = new Dictionary<string, Action<GameObject>>
		{
			{ "462400153", prefab => prefab.AddComponent<GenericLoadingScreen>() },
			{ "ChatFilter", prefab => prefab.AddComponent<ChatFilterView>().popupList = prefab.AddComponent<UIPopupList>() }
		};

		/// <summary>
		/// An unknown prefab comes out blank.
		/// </summary>
		public static GameObject Instantiate(string name)
		{
			GameObject instance = new GameObject(name);
			Action<GameObject> components;
			if (prefabs.TryGetValue(name, out components))
				components(instance);
			return instance;
		}
	}
}
