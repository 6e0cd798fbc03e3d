/*
 * Adds and removes listeners that take an int and a bool.
 */
using System;

internal interface IStateEventSource
{
    void AddStateListener(Action<int, bool> listener);

    void RemoveStateListener(Action<int, bool> listener);
}
