using System.Collections.Generic;
using Svelto.DataStructures;
using UnityEngine;

/// <summary>
/// Makes avatar textures and packs them into atlases: a square-ish grid of cells the size of the
/// largest texture, filled row by row; each texture's rect is its cell in the atlas's 0..1 space.
/// </summary>
internal static class AvatarTextureUtility
{
	/// <summary>
	/// A texture for an avatar image; images are not decoded in this host, so it is blank at the
	/// preset avatars' size.
	/// </summary>
	public static Texture2D CreateTexture(CommanderImageDependency image)
	{
		return new Texture2D(PresetAvatarMap.AVATAR_SIZE, PresetAvatarMap.AVATAR_SIZE);
	}

	public static Texture2D[] CollectTextures(List<AtlasTextureEntry> entries)
	{
		Texture2D[] textures = new Texture2D[entries.Count];
		for (int i = 0; i < entries.Count; i++)
			textures[i] = entries[i].Texture;
		return textures;
	}

	/// <summary>
	/// Texture i gets keys[i]. Example: five 128-pixel textures make a 3 by 2 grid, a 384 by 256
	/// atlas, and the fifth rect is (1/3, 1/2, 1/3, 1/2).
	/// </summary>
	public static void BuildAtlas(Texture2D[] textures, string[] keys, out Texture2D atlas, out Dictionary<string, Rect> rects)
	{
		int cell = 0;
		foreach (Texture2D texture in textures)
			cell = System.Math.Max(cell, System.Math.Max(texture.width, texture.height));
		int columns = System.Math.Max(1, (int)System.Math.Ceiling(System.Math.Sqrt(textures.Length)));
		int rows = (textures.Length + columns - 1) / columns;
		atlas = new Texture2D(columns * cell, rows * cell);
		rects = new Dictionary<string, Rect>(textures.Length);
		for (int i = 0; i < textures.Length; i++)
			rects[keys[i]] = new Rect((float)(i % columns) / columns, (float)(i / columns) / rows, (float)textures[i].width / atlas.width, (float)textures[i].height / atlas.height);
	}

	/// <summary>
	/// The atlas of the clan avatars found under the keys; keys without one are left out.
	/// </summary>
	public static void BuildClanAtlas(string[] keys, ReadOnlyDictionary<string, byte[]> clanAvatars, out Texture2D atlas, out Dictionary<string, Rect> rects)
	{
		List<string> found = new List<string>();
		List<Texture2D> textures = new List<Texture2D>();
		foreach (string key in keys)
		{
			byte[] avatar;
			if (clanAvatars.TryGetValue(key, out avatar) && avatar != null)
			{
				found.Add(key);
				textures.Add(CreateTexture(new CommanderImageDependency(avatar, ImageFormat.Png)));
			}
		}
		BuildAtlas(textures.ToArray(), found.ToArray(), out atlas, out rects);
		foreach (Texture2D texture in textures)
			Object.Destroy(texture);
	}
}
