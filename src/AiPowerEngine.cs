/*
 * Keeps a power pool for each AI bot, keyed by player id, that weapon shots drain and physics
 * ticks refill. Add and Remove track AI nodes and weapon nodes that have an owner. Each owned
 * weapon stores its power cost in a per-owner map and hooks its dispatcher to weaponFired, which
 * looks the weapon up in the node database and subtracts its cost from the owner's pool.
 * PhysicsTick adds a share of the maximum and clamps the pool to the range 0 to MaxPower. When the
 * player-removed callback fires for a bot's id, that bot's pool is refilled to the maximum.
 */
using System;
using System.Collections.Generic;
using Simulation.SinglePlayer;
using Simulation.StaticData;
using Svelto.Context;
using Svelto.ECS;
using Svelto.IoC;
using Svelto.Ticker;
using UnityEngine;
using Svelto.ServiceLayer;
using Simulation.Hardware.Weapons;
using Simulation;
using Simulation.SinglePlayer.PowerConsumption;
using Simulation.Hardware.Modules;

internal sealed class AiPowerEngine : IWaitForFrameworkDestruction, IEngine, INodesEngine, IQueryableNodeEngine, IDependencyInjectable, INodeEngine<INode>, IPhysicallyTickable, ITickableBase
{
    public AiPowerEngine() 
    {
        _AIPowerComponentsById = new Dictionary<int, AIAgentDataComponentsNode>();
        _AIWeaponsPowerUsagePerPlayerIdMap = new Dictionary<int, float>();
    }

    public void OnDependenciesInjected()
    {
        // SetInitialPower is registered here and removed in OnFrameworkDestroyed, so both places
        // must name the same method.
        PlayerEvents.AddRemovedCallback(SetInitialPower);
        var asyncDependency = ServiceRequestFactory.Create<ILoadDynamicCombatStatsRequest>();
        // The combat stats arrive through this answer. Add for AI nodes, PhysicsTick and MaxPower
        // all read staticSettings, so they need it to have been delivered first.
        asyncDependency.SetAnswer(new ServiceAnswer<IReadOnlyDynamicCombatStats>(
            (settings) => staticSettings = settings));
        asyncDependency.Execute();
    }

    public System.Type[] AcceptedNodes() => _nodeTypes;

    public void Add(INode node) 
    { 
        switch (node) 
        {
            case IOwnedWeaponWeaponDataComponentsNode weaponNode:
                {
                    // Weapons with no owner are neither subscribed nor costed, and Remove skips
                    // them the same way, so subscribing and unsubscribing stay balanced.
                    if (weaponNode.ownerInfoComponent.hasOwner())
                    {
                        weaponNode.weaponBaseComponent.DestroyedDispatcher().subscribers += weaponFired;
                        ProcessWeaponNode(weaponNode);
                    }
                }
                break;
            case IShieldWeaponWeaponDataComponentsNode weaponNode:
                {
                    if (weaponNode.ownerInfoComponent.hasOwner())
                    {
                        weaponNode.weaponBaseComponent.DestroyedDispatcher().subscribers += weaponFired;
                        ProcessWeaponNode(weaponNode);
                    }
                }
                break;
            case AIAgentDataComponentsNode aiNode:
                {
                    // A new bot starts full: with a static MaxPower of 1000 it gets 1500, the same
                    // value the MaxPower property gives.
                    aiNode.aiPowerConsumptionComponent.power = staticSettings.MaxPower + AMOUNT_OF_POWER_AI_STARTS_WITH;
                    // A weapon may be added before its bot; its cost then waits in the per-owner
                    // map and is copied in here.
                    if (_AIWeaponsPowerUsagePerPlayerIdMap.ContainsKey(aiNode.aiBotIdData.playerId))
                    {
                        aiNode.aiPowerConsumptionComponent.currentWeaponPowerConsumption = _AIWeaponsPowerUsagePerPlayerIdMap[aiNode.aiBotIdData.playerId];
                    }

                    // The indexer assigns, so a second node with the same player id replaces the
                    // first.
                    _AIPowerComponentsById[aiNode.aiBotIdData.playerId] = aiNode;
                }
                break;
        }
    }

    public void Remove(INode node) 
    { 
        switch (node)
        {
            case IOwnedWeaponWeaponDataComponentsNode weaponNode:
                {
                    if (weaponNode.ownerInfoComponent.hasOwner())
                    {
                        weaponNode.weaponBaseComponent.DestroyedDispatcher().subscribers -= weaponFired;
                    }
                }
                break;
            case IShieldWeaponWeaponDataComponentsNode weaponNode:
                {
                    if (weaponNode.ownerInfoComponent.hasOwner())
                    {
                        weaponNode.weaponBaseComponent.DestroyedDispatcher().subscribers -= weaponFired;
                    }
                }
                break;
            case AIAgentDataComponentsNode aiNode:
                {
                    // Only the pool entry goes. The owner's cached weapon cost stays in the map,
                    // so a bot re-added with the same id takes it back.
                    _AIPowerComponentsById.Remove(aiNode.aiBotIdData.playerId);
                }
                break;
        }
    }

    public void PhysicsTick(float deltaSec) 
    {
        foreach (var playerIdAndNode in _AIPowerComponentsById)
        {
            var aiPowerComponent = playerIdAndNode.Value.aiPowerConsumptionComponent;

            // Regeneration is a fraction of MaxPower per second: with MaxPower 1500,
            // ShieldRegenerationPerSecond 0.1 and a 0.02 s tick, power rises by 3.
            var newPower = aiPowerComponent.power 
                + staticSettings.ShieldRegenerationPerSecond * MaxPower * deltaSec;
            newPower = Mathf.Clamp(newPower, 0, MaxPower);
            aiPowerComponent.power = newPower;
        }
    }

    public IEngineNodeDB nodesDB { set { _nodesDB = value; } }

    public IEngineNodeDB GetNodesDb() => _nodesDB;

    public void OnFrameworkDestroyed() 
    {
        PlayerEvents.RemoveRemovedCallback(SetInitialPower);
    }

    void ProcessWeaponNode(IWeaponDataComponentsNode node)
    {
        // The map is keyed by owner, so with several weapons the cost of the last one added is
        // what the bot's currentWeaponPowerConsumption shows.
        _AIWeaponsPowerUsagePerPlayerIdMap[node.ownerInfoComponent.getOwner()] 
            = node.powerConsumptionComponent.powerConsumption;
        AIAgentDataComponentsNode aiNode;
        if (_AIPowerComponentsById.TryGetValue(node.ownerInfoComponent.getOwner(), out aiNode))
        {
            aiNode.aiPowerConsumptionComponent.currentWeaponPowerConsumption = node.powerConsumptionComponent.powerConsumption;
        }
    }

    void SetInitialPower(int playerId) 
    {
        AIAgentDataComponentsNode node;
        if (_AIPowerComponentsById.TryGetValue(playerId, out node))
        {
            // Refills to the full MaxPower only for ids that belong to a tracked bot; other
            // removed players are ignored.
            node.aiPowerConsumptionComponent.power = MaxPower;
        }
    }

    void weaponFired(IDamageable weapon, int weaponId) 
    {
        IOwnedWeaponWeaponDataComponentsNode ownedWeaponNode;
        // Owned weapons are tried first and the method returns after charging, so a weapon found
        // as both node types is charged once.
        if (GetNodesDb().QueryNode(weaponId, out ownedWeaponNode))
        {
            int ownerId = ownedWeaponNode.ownerInfoComponent.getOwner();
            powerShot(ownedWeaponNode, ownerId);
            return;
        }

        IShieldWeaponWeaponDataComponentsNode shieldWeaponNode;
        if (GetNodesDb().QueryNode(weaponId, out shieldWeaponNode))
        {
            int ownerId = shieldWeaponNode.ownerInfoComponent.getOwner();

            powerShot(shieldWeaponNode, ownerId);
            return;
        }
    }

    /// <summary>
    /// Can drive power below zero; PhysicsTick clamps it back. Shots of owners that are no AI bot
    /// (the players) draw on no pool.
    /// </summary>
    void powerShot(IWeaponDataComponentsNode weaponNode, int ownerPlayerId)
    {
        AIAgentDataComponentsNode aiNode;
        if (!_AIPowerComponentsById.TryGetValue(ownerPlayerId, out aiNode))
            return;
        IAIPowerConsumptionComponent aiPowerConsumption = aiNode.aiPowerConsumptionComponent;
        aiPowerConsumption.power -= weaponNode.powerConsumptionComponent.powerConsumption;
    }

    private float MaxPower => staticSettings.MaxPower + AMOUNT_OF_POWER_AI_STARTS_WITH;

    /// <summary>
    /// Bonus added on top of the static maximum for AI bots, both at start and as the regeneration
    /// cap.
    /// </summary>
    private const float AMOUNT_OF_POWER_AI_STARTS_WITH = 500f;

    private IReadOnlyDynamicCombatStats staticSettings;

    private IEngineNodeDB _nodesDB;

    /// <summary>
    /// AI nodes by player id; these are the only pools that shots, ticks and refills touch.
    /// </summary>
    Dictionary<int, AIAgentDataComponentsNode> _AIPowerComponentsById;
    /// <summary>
    /// Last known weapon cost per owner, kept even when no bot with that id is present.
    /// </summary>
    Dictionary<int, float> _AIWeaponsPowerUsagePerPlayerIdMap;

    [Inject] public IServiceRequestFactory ServiceRequestFactory { private get; set; }
    [Inject] public EntityChangeNotifier PlayerEvents { private get; set; }
    

    static readonly Type[] _nodeTypes = new Type[]
    {
        typeof (AIAgentDataComponentsNode),
        typeof (IOwnedWeaponWeaponDataComponentsNode), 
        typeof (IShieldWeaponWeaponDataComponentsNode),
    };
}
