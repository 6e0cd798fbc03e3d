/*
 * Removes items by uint id and sets an item limit. Listeners receive a uint id.
 */
using System;

internal interface IItemChangeNotifier
{
    void RemoveItem(uint itemId);

    void AddChangeListener(Action<uint> listener);

    void RemoveChangeListener(Action<uint> listener);

    void SetItemLimit(int limit);
}
