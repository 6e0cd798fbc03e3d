/*
 * Four dispatchers: collision enter and exit carry a Collision, and trigger enter and exit carry a
 * Collider.
 */
using Svelto.ECS.Legacy;
using UnityEngine;

internal interface ICollisionEvents
{
    Dispatcher<ICollisionEvents, Collision> GetCollisionEnterDispatcher();

    Dispatcher<ICollisionEvents, Collision> GetCollisionExitDispatcher();

    Dispatcher<ICollisionEvents, Collider> GetTriggerEnterDispatcher();

    Dispatcher<ICollisionEvents, Collider> GetTriggerExitDispatcher();
}
