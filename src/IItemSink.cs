/*
 * Takes CubeSlot items one at a time and reports an item count.
 */
using Simulation;
using Simulation.Hardware.Weapons;
using UnityEngine;

internal interface IItemSink
{
	void AddItem(CubeSlot slot);
	int GetItemCount();
}
