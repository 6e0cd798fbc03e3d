/*
 * Gets and sets a ready flag, and exposes dispatchers for ready and unready events.
 */
using Svelto.ECS.Legacy;

internal interface IReadinessState
{
    bool IsReady();

    void SetReady(bool ready);

    Dispatcher<IReadinessState, int> GetReadyDispatcher();

    Dispatcher<IReadinessState, int> GetUnreadyDispatcher();
}
