using UnityEngine;

/// <summary>
/// A texture going into an atlas, and whether the atlas builder made it (and so destroys it).
/// </summary>
internal struct AtlasTextureEntry
{
	public readonly Texture2D Texture;
	public readonly bool IsOwned;

	public AtlasTextureEntry(Texture2D texture, bool isOwned)
	{
		Texture = texture;
		IsOwned = isOwned;
	}
}
