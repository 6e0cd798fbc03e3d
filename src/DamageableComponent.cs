/*
 * Copies weapon spin timing from a stats table onto each descriptor node as it is added, looking
 * up the stats by the item key of the node's item descriptor. Removal does nothing, so values
 * written on Add stay in place.
 */
using System;
using System.Collections.Generic;
using Simulation.Hardware.Weapons;
using Svelto.ECS;

internal sealed class WeaponStatsEngine : OpBaseEngine, IEngine, INodesEngine, INodeEngine<INode> {
    public WeaponStatsEngine() {
    }

    public Type[] AcceptedNodes() {
      return new Type[1] { typeof (DescriptorNodes) };
    }

    public void Add(INode node) {
      DescriptorNodes descriptorNodes = node as DescriptorNodes;
      WeaponStatsData stats = this.weaponStatsTable[ItemUtility.GetItemKey(descriptorNodes._itemDescriptorComponent.itemDescriptor)];
      this.ApplyStats(descriptorNodes, stats);
    }

    public void Remove(INode node) {
    }

    private void ApplyStats(DescriptorNodes node, WeaponStatsData stats) {
      this.ApplySpinStats(node._itemFunctionComponent, stats);
    }

    /// <summary>
    /// Only the three spin values are written, into the node's item function component, which
    /// serves as the spin stats component.
    /// </summary>
    private void ApplySpinStats(IWeaponSpinStatsComponent component, WeaponStatsData stats) {
      component.spinUpTime = stats.spinUpTime;
      component.spinDownTime = stats.spinDownTime;
      component.spinInitialCooldown = stats.spinInitialCooldown;
    }
}
