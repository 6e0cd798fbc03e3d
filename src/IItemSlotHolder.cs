/*
 * Item slot holder: gets and sets an anchorable screen slot and an item name, clears or refreshes
 * the item, and handles payloads and messages.
 */
using Robocraft.GUI;

internal interface IItemSlotHolder
{
    IAnchorableScreen GetItemSlot();

    string GetItemName();

    void SetItemName(string name);

    void HandlePayload(IServiceCallbacks callbacks);

    void SetItemSlot(IAnchorableScreen slot);

    void ClearItem();

    void RefreshItem();

    void HandleMessage(GenericComponentMessage message);
}
