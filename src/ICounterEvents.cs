/*
 * Hands out the dispatcher that carries int count-change events.
 */
using Svelto.ECS.Legacy;

internal interface ICounterEvents
{
    Svelto.ECS.Legacy.Dispatcher<ICounterEvents, int> GetCountChanged();
}
