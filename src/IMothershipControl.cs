/*
 * Reports online and pause state and the session, sets the pause flag, and registers prop
 * activators.
 */
using Mothership;

internal interface IMothershipControl
{
    bool IsOnline();

    PlayerSession GetSession();

    bool IsPaused();

    void SetPaused(bool paused);

    void RegisterPropActivator(MothershipPropActivator activator);
}
