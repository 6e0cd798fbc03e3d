/*
 * Loads a PresetAvatarMap from Resources once dependencies are injected and serves it, along with
 * its avatar textures by index.
 */
using UnityEngine;

internal sealed class PresetAvatarLoader : IDependencyInjectable
{
	PresetAvatarMap presetAvatarMap;

	public void OnDependenciesInjected()
	{
		// The as cast yields null if the loaded asset is of another type.
		presetAvatarMap = Resources.Load(StringTable2.aaia(462362987)) as PresetAvatarMap;
	}

	public PresetAvatarMap GetPresetMap()
	{
		return presetAvatarMap;
	}

	public Texture2D GetAvatarTexture(int index)
	{
		return presetAvatarMap.GetAvatarTexture(index);
	}
}
