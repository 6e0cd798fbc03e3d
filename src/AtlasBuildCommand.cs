using System.Collections.Generic;
using Svelto.Command;
using UnityEngine;

/// <summary>
/// Puts newly built avatar and clan atlases in use.
/// </summary>
internal sealed class AtlasBuildCommand : ICommand
{
	Texture2D avatarAtlas;
	Dictionary<string, Rect> avatarRects;
	Texture2D clanAtlas;
	Dictionary<string, Rect> clanRects;

	public ICommand Setup(Texture2D avatars, Dictionary<string, Rect> avatarRectsByPlayer, Texture2D clans, Dictionary<string, Rect> clanRectsByPlayer)
	{
		avatarAtlas = avatars;
		avatarRects = avatarRectsByPlayer;
		clanAtlas = clans;
		clanRects = clanRectsByPlayer;
		// Returns itself so Setup and Execute can be chained.
		return this;
	}

	/// <summary>
	/// Uses whatever Setup last stored; before any Setup, all four values passed on are null.
	/// </summary>
	public void Execute()
	{
		AvatarAtlases.Replace(avatarAtlas, avatarRects, clanAtlas, clanRects);
	}
}
