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

    /// <summary>
    /// Sets the one listener that hears the next value asked for; null clears it, so a late value
    /// reaches no one.
    /// </summary>
    void SetListener(Action<long> listener);
}
