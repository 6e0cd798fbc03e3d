/*
 * Subscribes to hard-point hits for each added node and keeps the node by its ID. On a hit for a
 * registered ID it spawns an impact, fires the damage, impact, effect and sound dispatchers with
 * that ID, and, when the node reports a hit as ready, sends the shot value to the fire dispatcher.
 * Add and Remove are paired per node: one subscribes and registers, the other unsubscribes and
 * forgets.
 */
using System;
using System.Collections.Generic;
using Svelto.ECS;
using UnityEngine;

internal sealed class WeaponFireEngine : IEngine, INodesEngine, INodeEngine<INode> {
    private FireDispatcher _fireDispatcher;
    private Dictionary<int, DescriptorNodeHit> _nodes = new Dictionary<int, DescriptorNodeHit>();
    [Svelto.IoC.Inject]
    internal DamageImpactSveltoEntitiesFactory ImpactFactory {
      get {
        return this._impactFactory;
      }
      private set {
        this._impactFactory = value;
      }
    }
    private DamageImpactSveltoEntitiesFactory _impactFactory;

    public WeaponFireEngine(FireDispatcher fireDispatcher) {
      this._fireDispatcher = fireDispatcher;
    }

    public Type[] AcceptedNodes() {
      return new Type[1] { typeof (DescriptorNodeHit) };
    }

    public void Add(INode node) {
      DescriptorNodeHit hitNode = node as DescriptorNodeHit;
      hitNode._hardPointHitEvents.GetHitDispatcher().subscribers += new Action<HardPointHitData, int>(this.OnHardPointHit);
      // Node IDs must be unique among added nodes: Dictionary.Add throws on a duplicate, after the
      // handler has already been subscribed.
      this._nodes.Add(hitNode.ID, hitNode);
    }

    public void Remove(INode node) {
      DescriptorNodeHit hitNode = node as DescriptorNodeHit;
      hitNode._hardPointHitEvents.GetHitDispatcher().subscribers -= new Action<HardPointHitData, int>(this.OnHardPointHit);
      this._nodes.Remove(hitNode.ID);
    }

    private void OnHardPointHit(HardPointHitData hardPointHitInfo, int ID) {
      DescriptorNodeHit node;
      // Hits for an ID that is not registered are ignored.
      if (!this._nodes.TryGetValue(ID, out node))
        return;
      // Both vectors are copied into locals because SpawnImpact takes them by reference.
      Vector3 visualForwardFromHardPoint = HardPointHelper.GetVisualForwardFromHardPoint(node._hardPointNodes);
      Vector3 hitPoint = hardPointHitInfo.GetHitPoint();
      this.ImpactFactory.SpawnImpact(node, ref visualForwardFromHardPoint, ref hitPoint);
      node._hardpointSveltoDispatchers.GetDamageDispatcher().Dispatch<int>(ref ID);
      node._hardpointSveltoDispatchers.GetImpactDispatcher().Dispatch<int>(ref ID);
      node._hardpointSveltoDispatchers.GetEffectDispatcher().Dispatch<int>(ref ID);
      node._hardpointSveltoDispatchers.GetSoundDispatcher().Dispatch<int>(ref ID);
      // The four dispatches above run on every hit for a known node; only the shot-value dispatch
      // depends on readiness.
      if (!node._hardpointActivation.IsHitReady())
        return;
      float shotValue = node._weaponInfo.GetShotValue();
      // A chaingun's value is forced to zero but still dispatched; for example, a value of 5 goes
      // out as 0.
      if (node._itemId.GetItemCategory() == ItemCategory.Chaingun)
        shotValue = 0.0f;
      this._fireDispatcher.Dispatch(ref shotValue);
    }
}
