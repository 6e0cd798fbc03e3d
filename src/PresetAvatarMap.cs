using UnityEngine;

/// <summary>
/// The built-in commander avatars: one texture each, by index.
/// </summary>
internal sealed class PresetAvatarMap : ScriptableObject
{
	public const int BUILTIN_AVATAR = 8;
	public const int AVATAR_SIZE = 128;

	readonly Texture2D[] avatars = new Texture2D[BUILTIN_AVATAR];

	public PresetAvatarMap()
	{
		for (int i = 0; i < BUILTIN_AVATAR; i++)
			avatars[i] = new Texture2D(AVATAR_SIZE, AVATAR_SIZE);
	}

	public Texture2D GetAvatarTexture(int index)
	{
		return avatars[index];
	}
}
