using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The atlases the interface draws commander and clan avatars from, with each one's rect by
/// player; new atlases replace the old ones, which are destroyed.
/// </summary>
internal static class AvatarAtlases
{
	public static Texture2D Avatars;
	public static Dictionary<string, Rect> AvatarRects;
	public static Texture2D Clans;
	public static Dictionary<string, Rect> ClanRects;

	public static void Replace(Texture2D avatars, Dictionary<string, Rect> avatarRects, Texture2D clans, Dictionary<string, Rect> clanRects)
	{
		Object.Destroy(Avatars);
		Object.Destroy(Clans);
		Avatars = avatars;
		AvatarRects = avatarRects;
		Clans = clans;
		ClanRects = clanRects;
	}
}
