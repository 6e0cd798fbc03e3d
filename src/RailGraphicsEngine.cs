/*
 * Draws a rail marker for weapons. Rail nodes are indexed by owner id and rail id, and each owner
 * gets one graphics instance, picked by whether that owner's player is local, an ally or an enemy.
 * Activation and deactivation events keep at most one active rail per owner. Each Tick casts a
 * ballistics ray from the active rail's muzzle toward its aim point, then places, orients and
 * fades that owner's graphic at the hit, hiding it when nothing is hit. Dependencies must be
 * injected before nodes arrive, because building graphics reads the settings loaded on injection.
 */
using System.Collections.Generic;
using Simulation.Hardware.Weapons;
using Svelto.ECS;
using Svelto.IoC;
using Svelto.Ticker;
using UnityEngine;

sealed class RailGraphicsEngine : IEngine, INodesEngine, IDependencyInjectable, INodeEngine<INode>, ITickable, ITickableBase, Svelto.Context.IWaitForFrameworkDestruction
{
    /// <summary>
    /// Loaded on injection from a Resources prefab; supplies the own, ally and enemy prefabs and
    /// the fade distance.
    /// </summary>
    RailGraphicsSettings _graphicsSettings;
    /// <summary>
    /// Cached on the first Tick from the main camera; its position sets the up direction when rails
    /// are oriented.
    /// </summary>
    Transform _cameraTransform;
    /// <summary>
    /// Maps owner id to rail id to node; filled by Add and read by OnRailActivated to find the node
    /// an activation names.
    /// </summary>
    Dictionary<int, Dictionary<int, RailNode>> _railNodesByOwner = new Dictionary<int, Dictionary<int, RailNode>>();
    /// <summary>
    /// Holds one graphics instance per owner, created when that owner adds its first rail; Remove
    /// never deletes entries, and only OnFrameworkDestroyed destroys the instances.
    /// </summary>
    Dictionary<int, TransformMaterialPair> _graphicsByOwner = new Dictionary<int, TransformMaterialPair>();
    /// <summary>
    /// Holds at most one active rail per owner; Tick updates exactly these entries.
    /// </summary>
    Dictionary<int, RailNode> _activeRails = new Dictionary<int, RailNode>();

    public RailGraphicsEngine()
    {
    }

    void IDependencyInjectable.OnDependenciesInjected()
    {
        // This must run before any node is added, since CreateRailGraphics reads the settings
        // fetched here.
        GameObject prefab = Resources.Load<GameObject>(StringTable2.Decode(462346408));
        _graphicsSettings = prefab.GetComponent<RailStateGraphicsData>();
    }

    /// <summary>
    /// The rail graphics go with the battle.
    /// </summary>
    void Svelto.Context.IWaitForFrameworkDestruction.OnFrameworkDestroyed()
    {
        // Destroys each owner's instance; the dictionaries themselves are left unchanged.
        foreach (TransformMaterialPair graphics in _graphicsByOwner.Values)
            Object.Destroy(graphics.Transform.gameObject);
    }

    [Inject]
    public IAssetLoader TargetLookup { private get; set; }

    [Inject]
    public TargetRegistry StateQuery { private get; set; }

    [Inject]
    public TargetObjectRegistry PhysicsQuery { private get; set; }

    [Inject]
    public DisconnectInfo EntityLookup { private get; set; }

    public System.Type[] AcceptedNodes()
    {
        // Add and Remove act only on these two types; any other node passes through both without
        // effect.
        return new System.Type[] { typeof(RailNode), typeof(SegmentNode) };
    }

    public void Add(INode node)
    {
        if (node is RailNode)
        {
            var railNode = node as RailNode;
            // Each added rail node's activation event routes to OnRailActivated, and Remove takes
            // the same handler off.
            railNode.activationComponent.GetObservable().subscribers += OnRailActivated;
            int ownerId = railNode.weaponComponent.GetOwnerId();
            Dictionary<int, RailNode> rails;
            if (!_railNodesByOwner.TryGetValue(ownerId, out rails))
            {
                rails = new Dictionary<int, RailNode>();
                _railNodesByOwner[ownerId] = rails;
            }
            // A repeated ID for the same owner replaces the earlier node.
            rails[railNode.ID] = railNode;
            // Graphics are made only once per owner, so later rails of the same owner share that
            // instance.
            CreateRailGraphics(ownerId);
        }
        else if (node is SegmentNode)
        {
            var segmentNode = node as SegmentNode;
            // Segment nodes only feed deactivation; they are not stored.
            segmentNode.deactivationComponent.GetObservable().subscribers += OnRailDeactivated;
        }
    }

    public void Remove(INode node)
    {
        if (node is RailNode)
        {
            var railNode = node as RailNode;
            railNode.activationComponent.GetObservable().subscribers -= OnRailActivated;
            int ownerId = railNode.weaponComponent.GetOwnerId();
            Dictionary<int, RailNode> rails;
            if (_railNodesByOwner.TryGetValue(ownerId, out rails))
            {
                rails.Remove(railNode.ID);
            }
            // The active entry is cleared only when it is this exact node, so removing an owner's
            // other rail leaves the active one running.
            RailNode activeRail;
            if (_activeRails.TryGetValue(ownerId, out activeRail) && activeRail == railNode)
            {
                _activeRails.Remove(ownerId);
            }
        }
        else if (node is SegmentNode)
        {
            var segmentNode = node as SegmentNode;
            segmentNode.deactivationComponent.GetObservable().subscribers -= OnRailDeactivated;
        }
    }

    public void Tick(float deltaTime)
    {
        // The camera is fetched once and reused until it is destroyed, at which point Unity's null
        // comparison reports it as null.
        if (_cameraTransform == null)
        {
            _cameraTransform = Camera.main.transform;
        }

        // Each owner's active rail is refreshed every frame, not only when it is activated.
        foreach (var activeRail in _activeRails)
        {
            UpdateRail(activeRail.Key, activeRail.Value);
        }
    }

    void CreateRailGraphics(int ownerId)
    {
        if (!_graphicsByOwner.ContainsKey(ownerId))
        {
            // The owner id is turned into a player id, which selects the prefab: local player,
            // ally or enemy.
            int playerId = TargetLookup.GetPlayerId(TargetType.Player, ownerId);
            if (StateQuery.IsLocalPlayer(TargetType.Player, playerId))
            {
                var graphics = new TransformMaterialPair();
                // The local player's instance records only its transform.
                graphics.Transform = Object.Instantiate<GameObject>(_graphicsSettings.GetOwnRailPrefab()).transform;
                _graphicsByOwner[ownerId] = graphics;
            }
            else
            {
                GameObject instance;
                if (StateQuery.IsAlly(TargetType.Player, playerId))
                {
                    instance = Object.Instantiate<GameObject>(_graphicsSettings.GetAllyRailPrefab());
                }
                else
                {
                    instance = Object.Instantiate<GameObject>(_graphicsSettings.GetEnemyRailPrefab());
                }
                var graphics = new TransformMaterialPair();
                graphics.Transform = instance.transform;
                // The first child renderer's material is stored for fading; Renderer.material
                // gives this instance its own copy of the material.
                graphics.Material = instance.GetComponentInChildren<Renderer>().material;
                _graphicsByOwner[ownerId] = graphics;
            }
            // Hidden until a rail of the owner is switched on and meets a surface.
            _graphicsByOwner[ownerId].Transform.gameObject.SetActive(false);
        }
    }

    void OnRailActivated(EntityGroup group, int railId)
    {
        int ownerId = group.GetOwnerId();
        // Both indexers throw KeyNotFoundException unless Add registered this rail under the owner
        // the group reports.
        ActivateRail(ownerId, _railNodesByOwner[ownerId][railId]);
    }

    void OnRailDeactivated(EntityGroup group, int id)
    {
        // The id is ignored, so any deactivation turns off whatever rail the owner has active.
        int ownerId = group.GetOwnerId();
        DeactivateRail(ownerId);
    }

    void ActivateRail(int ownerId, RailNode railNode)
    {
        // Replaces any earlier active rail of this owner, then positions the graphic at once
        // rather than waiting for the next Tick.
        _activeRails[ownerId] = railNode;
        UpdateRail(ownerId, railNode);
        Transform railTransform = _graphicsByOwner[ownerId].Transform;
        if (railTransform != null)
        {
            railTransform.gameObject.SetActive(true);
        }
    }

    void DeactivateRail(int ownerId)
    {
        // Does nothing for an owner with no active rail; the graphic is hidden if one exists.
        _activeRails.Remove(ownerId);
        TransformMaterialPair graphics;
        if (_graphicsByOwner.TryGetValue(ownerId, out graphics))
        {
            Transform railTransform = graphics.Transform;
            if (railTransform != null)
            {
                railTransform.gameObject.SetActive(false);
            }
        }
    }

    void UpdateRail(int ownerId, RailNode railNode)
    {
        // Requires graphics for the owner, which Add creates before any of that owner's rails can
        // be activated.
        TransformMaterialPair graphics = _graphicsByOwner[ownerId];
        Transform railTransform = graphics.Transform;
        if (railTransform == null)
            return;

        Vector3 hitPoint, hitNormal, origin;
        // The rail shows only when its transform exists, is active in the hierarchy and the cast
        // hits; otherwise the graphic is hidden.
        if (railNode.transformComponent.T != null &&
            railNode.transformComponent.T.gameObject.activeInHierarchy &&
            TryGetHit(railNode, out hitPoint, out hitNormal, out origin))
        {
            railTransform.gameObject.SetActive(true);
            railTransform.position = hitPoint;
            if (railNode.weaponComponent.IsNormalAligned())
            {
                // Normal-aligned rails face along the surface normal at the hit, with the
                // direction from the hit to the camera as the up vector.
                railTransform.LookAt(hitPoint + hitNormal, _cameraTransform.position - hitPoint);
            }
            else
            {
                // Other rails face back toward the weapon's transform, again using the camera
                // direction as up.
                railTransform.LookAt(railNode.transformComponent.T, _cameraTransform.position - hitPoint);
                // Fading is applied only on this branch, and only to the graphics that store a
                // material; the local player's own rail has none and does not fade.
                if (graphics.Material != null)
                {
                    UpdateFade(graphics.Material, Vector3.Distance(hitPoint, origin), railNode.rangeComponent.maxRange);
                }
            }
        }
        else
        {
            railTransform.gameObject.SetActive(false);
        }
    }

    bool TryGetHit(RailNode railNode, out Vector3 hitPoint, out Vector3 hitNormal, out Vector3 origin)
    {
        var request = new Ballistics.BallisticsRequest();
        // The ray starts at the active muzzle and points at the aim point; for example, a muzzle
        // at (0,0,0) and an aim point at (0,0,10) give direction (0,0,1).
        Transform muzzle = railNode.muzzleComponent.GetMuzzles()[railNode.muzzleComponent.GetActiveMuzzleIndex()];
        origin = muzzle.position;
        request.origin = origin;
        request.direction = (railNode.aimComponent.GetTargetingData().aimPoint - origin).normalized;
        // The cast is limited to the weapon's max range, the same range UpdateFade compares
        // against.
        request.maxDistance = railNode.rangeComponent.maxRange;

        var context = new Ballistics.BallisticsContext();
        context.physicsQuery = PhysicsQuery;
        context.stateQuery = StateQuery;
        context.targetLookup = TargetLookup;
        context.entityLookup = EntityLookup;
        // The weapon picks which of the two ballistics layers the ray uses.
        if (railNode.weaponComponent.UsesAlternateLayer())
        {
            context.layerName = Ballistics.AlternateLayer;
        }
        else
        {
            context.layerName = Ballistics.DefaultLayer;
        }
        context.machineId = railNode.weaponComponent.GetMachineId();
        context.ignoreOwner = false;

        var hit = new HitResult();
        // The normal starts as up, so hitNormal keeps that value unless Cast writes another.
        hit.normal = Vector3.up;
        bool hasHit = Ballistics.Cast(ref request, ref context, ref hit);
        // Point and normal are copied out even when nothing was hit; UpdateRail uses them only
        // when the result is true.
        hitPoint = hit.point;
        hitNormal = hit.normal;
        return hasHit;
    }

    void UpdateFade(Material material, float distance, float maxRange)
    {
        // The offset is 1 at or beyond max range, 0 in the middle band, and between -1 and 0
        // within twice the fade distance.
        float offset = 1f;
        // The max-range check comes first, so a hit at or past max range keeps 1 even inside the
        // fade band.
        if (distance < maxRange)
        {
            if (distance < _graphicsSettings.GetFadeDistance() * 2f)
            {
                // Example: a fade distance of 5 and a hit 4 away give 4 / 10 - 1 = -0.6; a hit 0
                // away gives -1.
                offset = distance / (_graphicsSettings.GetFadeDistance() * 2f) - 1f;
            }
            else
            {
                offset = 0f;
            }
        }
        material.mainTextureOffset = new Vector2(0f, offset);
    }
}
