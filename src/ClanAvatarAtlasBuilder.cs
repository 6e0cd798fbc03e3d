/*
 * Builds two texture atlases whenever clan data loads, one of commander avatars and one of clan
 * emblems, then passes both with their rectangle maps to an AtlasBuildCommand. After injection
 * fills the three services, OnDependenciesInjected caches the preset map and subscribes
 * OnClanDataLoaded, and framework destruction unsubscribes it. The avatar atlas and its rects are
 * kept in fields and replaced on every load.
 */
using System;
using System.Collections.Generic;
using Svelto.Context;
using Svelto.DataStructures;
using Svelto.IoC;
using UnityEngine;

internal sealed class ClanAvatarAtlasBuilder : IWaitForFrameworkDestruction, IDependencyInjectable
{
    private Texture2D _avatarAtlas;
    private Dictionary<string, Rect> _avatarRects;
    private PresetAvatarMap _presetAvatarMap;
    private CommandFactory _viewBuilder;
    private CallbackRegistry _callbackRegistry;
    private PresetAvatarLoader _avatarProvider;

    void IDependencyInjectable.OnDependenciesInjected()
    {
        _presetAvatarMap = AvatarProvider.GetPresetMap();
        CallbackRegistry.Register(new Action<ClanLoadResult>(OnClanDataLoaded));
    }

    void IWaitForFrameworkDestruction.OnFrameworkDestroyed()
    {
        CallbackRegistry.Unregister(new Action<ClanLoadResult>(OnClanDataLoaded));
    }

    [Inject]
    internal CommandFactory ViewBuilder
    {
        private get => _viewBuilder;
        set => _viewBuilder = value;
    }

    [Inject]
    internal CallbackRegistry CallbackRegistry
    {
        private get => _callbackRegistry;
        set => _callbackRegistry = value;
    }

    [Inject]
    internal PresetAvatarLoader AvatarProvider
    {
        private get => _avatarProvider;
        set => _avatarProvider = value;
    }

    /// <summary>
    /// Avatars stored as local files get a texture created from their image bytes, marked as owned.
    /// Others take the preset texture looked up by URL hash, which stays with the map.
    /// </summary>
    private void OnClanDataLoaded(ClanLoadResult result)
    {
        ReadOnlyDictionary<string, AvatarData> avatars = result.Avatars;
        List<AtlasTextureEntry> entries = new List<AtlasTextureEntry>(avatars.Count);

        foreach (KeyValuePair<string, AvatarData> pair in avatars)
        {
            if (pair.Value.commanderAvatar.isLocalFile)
            {
                Texture2D customTexture = AvatarTextureUtility.CreateTexture(pair.Value.commanderImage);
                entries.Add(new AtlasTextureEntry(customTexture, true));
            }
            else
            {
                Texture2D presetTexture = _presetAvatarMap.GetAvatarTexture(pair.Value.commanderAvatar.urlHash);
                entries.Add(new AtlasTextureEntry(presetTexture, false));
            }
        }

        // The avatar atlas is keyed by the avatar dictionary's keys, listed from the same
        // dictionary the textures were collected from.
        Texture2D[] textures = AvatarTextureUtility.CollectTextures(entries);
        AvatarTextureUtility.BuildAtlas(textures, CollectionHelpers.KeysToList<string, AvatarData>(avatars.Keys), out _avatarAtlas, out _avatarRects);

        // Owned textures are destroyed after BuildAtlas returns, since nothing else here keeps
        // them; preset textures are left for the map.
        for (int i = 0; i < entries.Count; i++)
        {
            AtlasTextureEntry entry = entries[i];
            if (entry.IsOwned)
            {
                UnityEngine.Object.Destroy(entry.Texture);
            }
        }

        // Clan emblem bytes are gathered per clan key and passed read-only to BuildClanAtlas along
        // with the player keys.
        Dictionary<string, byte[]> clanAvatars = new Dictionary<string, byte[]>();
        foreach (KeyValuePair<string, ClanInfo> pair in result.Clans)
        {
            clanAvatars.Add(pair.Key, pair.Value.ClanAvatar);
        }

        Texture2D clanAtlas;
        Dictionary<string, Rect> clanRects;
        AvatarTextureUtility.BuildClanAtlas(CollectionHelpers.KeysToList<string, PlayerDataDependency>(result.Players.Keys), new ReadOnlyDictionary<string, byte[]>(clanAvatars), out clanAtlas, out clanRects);

        ViewBuilder.Build<AtlasBuildCommand>().Setup(_avatarAtlas, _avatarRects, clanAtlas, clanRects).Execute();
    }
}
