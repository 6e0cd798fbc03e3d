using System;

/// <summary>
/// Listeners hear the player's balance, a long: subscribed ones hear every broadcast answer, the
/// others only the answer to their own request.
/// </summary>
internal interface LongEventSource
{
    void AddBalanceListener(Action<long> listener);

    void RemoveBalanceListener(Action<long> listener);

    void RequestBalance(Action<long> listener);

    void RefreshBalance(Action<long> listener);

    /// <summary>
    /// Sets the one listener that hears the next value asked for; null clears it, so a late value
    /// reaches no one.
    /// </summary>
    void SetListener(Action<long> listener);
}
