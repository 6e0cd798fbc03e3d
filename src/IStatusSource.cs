/*
 * Exposes a dispatcher whose sender is an EntityGroup and whose payload is an int.
 */
using Svelto.ECS.Legacy;

internal interface IStatusSource
{
    Dispatcher<EntityGroup, int> GetStatusDispatcher();
}
