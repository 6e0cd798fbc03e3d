/*
 * Offers four item dispatchers: the added one carries an InputEvent, while the removed, updated
 * and moved ones each carry an ItemCategory.
 */
using Simulation;
using Svelto.ECS.Legacy;
using UI.HotBar;
using UnityEngine;

internal interface IItemEvents
{
    Svelto.ECS.Legacy.Dispatcher<IItemEvents, InputEvent> OnItemAdded();
    Svelto.ECS.Legacy.Dispatcher<IItemEvents, ItemCategory> OnItemRemoved();
    Svelto.ECS.Legacy.Dispatcher<IItemEvents, ItemCategory> OnItemUpdated();
    Svelto.ECS.Legacy.Dispatcher<IItemEvents, ItemCategory> OnItemMoved();
}
