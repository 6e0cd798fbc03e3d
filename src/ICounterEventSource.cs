/*
 * Exposes a dispatcher that reports changes with an int payload.
 */
using Svelto.ECS.Legacy;

internal interface ICounterEventSource
{
    Dispatcher<ICounterEventSource, int> GetChangeDispatcher();
}
