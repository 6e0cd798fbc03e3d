/*
 * Applies chunk damage from a FasterList of ChunkDamageInfo together with a count, and stores a
 * CubeSlot at each index. It also takes an IItemSink and reports the health and maximum health for
 * each index.
 */
using Simulation;
using Simulation.Hardware.Movement;
using Simulation.Hardware.Weapons;
using Simulation.Hardware.Weapons.Nano;
using Svelto.DataStructures;
using Svelto.Factories;
using UnityEngine;

internal interface IRegionStateHandler
{
    void ApplyChunkDamage(FasterList<ChunkDamageInfo> damageInfos, int count);
    void SetCubeSlot(int index, CubeSlot slot);
    void SetItemSink(IItemSink itemSink);
    float GetHealth(int index);
    float GetMaxHealth(int index);
}
