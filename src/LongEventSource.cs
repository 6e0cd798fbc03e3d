using System;

/// <summary>
/// Tick and sync listeners are registered separately; both receive a long argument.
/// </summary>
internal interface LongEventSource
{
    void AddTickListener(Action<long> listener);

    void RemoveTickListener(Action<long> listener);

    void AddSyncListener(Action<long> listener);

    void RemoveSyncListener(Action<long> listener);
}
