/*
 * Multicast event carrying two floats. Subscribe and Unsubscribe lock on this instance, and
 * starting from an empty delegate lets Raise run with no subscribers.
 */
using System;
using System.Runtime.CompilerServices;

internal sealed class FloatPairEventBroadcaster
{
    private Action<float, float> _handlers = delegate { };

    [MethodImpl(MethodImplOptions.Synchronized)]
    public void Subscribe(Action<float, float> handler)
    {
        _handlers += handler;
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public void Unsubscribe(Action<float, float> handler)
    {
        _handlers -= handler;
    }

    public void Raise(float first, float second)
    {
        // The field is read once, so a concurrent subscribe does not affect a call already in
        // progress.
        _handlers(first, second);
    }
}
