/// <summary>
/// Builds one texture atlas of commander avatars and one of clan avatars from two service answers,
/// then passes both atlases to AtlasBuildCommand. After injection it reads the preset map and sends
/// both requests. Each answer handler stores its data and calls BuildAtlases only if the other
/// answer is already stored, so the build starts when the second answer lands, whichever it is.
/// BuildAtlases makes textures for local-file avatars, takes preset textures from the map, packs
/// them under the avatar keys and destroys the textures it made.
/// </summary>
internal sealed class AvatarAtlasBuilder : IDependencyInjectable {
    private UnityEngine.Texture2D _avatarAtlas;
    private System.Collections.Generic.Dictionary<string, UnityEngine.Rect> _avatarRects;
    private PresetAvatarMap _presetMap;
    private Svelto.DataStructures.ReadOnlyDictionary<string, AvatarData> _avatars;
    private Svelto.DataStructures.ReadOnlyDictionary<string, byte[]> _clanAvatars;
    private Svelto.ServiceLayer.ServiceRequestFactory _requestFactory;
    private CommandFactory _builderFactory;
    private PresetAvatarLoader _presetSource;

    void IDependencyInjectable.OnDependenciesInjected() {
        // The map is read before the requests go out, so it is set whichever answer completes the
        // pair.
        _presetMap = PresetSource.GetPresetMap();
        ((Svelto.ServiceLayer.IServiceRequestFactory)RequestFactory).Create<GetAvatarsRequest>().SetAnswer(new Svelto.ServiceLayer.ServiceAnswer<Svelto.DataStructures.ReadOnlyDictionary<string, AvatarData>>(OnAvatarsReceived)).Execute();
        ((Svelto.ServiceLayer.IServiceRequestFactory)RequestFactory).Create<GetClanInfoRequest>().SetAnswer(new Svelto.ServiceLayer.ServiceAnswer<Svelto.DataStructures.ReadOnlyDictionary<string, ClanInfo>>(OnClanInfoReceived)).Execute();
        // The answers arrive later, in either order; the atlases are built once both are in.
    }

    /// <summary>
    /// Filled by the IoC container; the getter is private, so only this class reads the factory.
    /// </summary>
    [Svelto.IoC.Inject]
    internal Svelto.ServiceLayer.ServiceRequestFactory RequestFactory {
        private get {
            return _requestFactory;
        }
        set {
            _requestFactory = value;
        }
    }

    [Svelto.IoC.Inject]
    internal CommandFactory BuilderFactory {
        private get {
            return _builderFactory;
        }
        set {
            _builderFactory = value;
        }
    }

    [Svelto.IoC.Inject]
    internal PresetAvatarLoader PresetSource {
        private get {
            return _presetSource;
        }
        set {
            _presetSource = value;
        }
    }

    private void OnAvatarsReceived(Svelto.DataStructures.ReadOnlyDictionary<string, AvatarData> avatars) {
        _avatars = avatars;
        // A non-null _clanAvatars means the clan answer already came; otherwise OnClanInfoReceived
        // will start the build.
        if (_clanAvatars != null) BuildAtlases();
    }

    private void OnClanInfoReceived(Svelto.DataStructures.ReadOnlyDictionary<string, ClanInfo> clans) {
        // Only each clan's avatar bytes are kept, under the same key as in the answer.
        System.Collections.Generic.Dictionary<string, byte[]> clanAvatars = new System.Collections.Generic.Dictionary<string, byte[]>(clans.Count);
        foreach (System.Collections.Generic.KeyValuePair<string, ClanInfo> clan in clans) {
            clanAvatars.Add(clan.Key, clan.Value.ClanAvatar);
        }
        _clanAvatars = new Svelto.DataStructures.ReadOnlyDictionary<string, byte[]>(clanAvatars);
        if (_avatars != null) BuildAtlases();
    }

    private void BuildAtlases() {
        System.Collections.Generic.List<AtlasTextureEntry> entries = new System.Collections.Generic.List<AtlasTextureEntry>(_avatars.Count);
        foreach (System.Collections.Generic.KeyValuePair<string, AvatarData> avatar in _avatars) {
            // A local-file avatar gets a new texture made from its image bytes and is marked owned
            // (true), so it is destroyed after packing; preset textures come from the shared map
            // and are marked not owned.
            if (avatar.Value.commanderAvatar.isLocalFile) {
                UnityEngine.Texture2D customTexture = AvatarTextureUtility.CreateTexture(avatar.Value.commanderImage);
                entries.Add(new AtlasTextureEntry(customTexture, true));
            } else {
                UnityEngine.Texture2D presetTexture = _presetMap.GetAvatarTexture(avatar.Value.commanderAvatar.urlHash);
                entries.Add(new AtlasTextureEntry(presetTexture, false));
            }
        }
        // Keys and entries both come from enumerating _avatars, so key i names texture i in the
        // atlas.
        string[] avatarKeys = CollectionHelpers.KeysToList<string, AvatarData>(_avatars.Keys);
        UnityEngine.Texture2D[] textures = AvatarTextureUtility.CollectTextures(entries);
        AvatarTextureUtility.BuildAtlas(textures, avatarKeys, out _avatarAtlas, out _avatarRects);
        for (int i = 0; i < entries.Count; i++) {
            AtlasTextureEntry entry = entries[i];
            if (entry.IsOwned) {
                UnityEngine.Object.Destroy(entry.Texture);
            }
        }
        UnityEngine.Texture2D clanAtlas;
        System.Collections.Generic.Dictionary<string, UnityEngine.Rect> clanRects;
        AvatarTextureUtility.BuildClanAtlas(avatarKeys, _clanAvatars, out clanAtlas, out clanRects);
        BuilderFactory.Build<AtlasBuildCommand>().Setup(_avatarAtlas, _avatarRects, clanAtlas, clanRects).Execute();
    }
}
