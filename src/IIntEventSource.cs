/*
 * Holds add and remove pairs for three kinds of listener keyed by an int id: added, changed and
 * removed. Matching Notify methods cover the same three cases, and only the changed case carries
 * an extra uint value.
 */
using Simulation;
using Simulation.Hardware.Weapons;
using System;

internal interface IIntEventSource
{
    void AddAddedListener(Action<int> listener);
    void RemoveAddedListener(Action<int> listener);
    void AddChangedListener(Action<int, uint> listener);
    void RemoveChangedListener(Action<int, uint> listener);
    void AddRemovedListener(Action<int> listener);
    void RemoveRemovedListener(Action<int> listener);
    void NotifyAdded(int id);
    void NotifyChanged(int id, uint value);
    void NotifyRemoved(int id);
}
