/*
 * The event id comes from the subclass's SocialEventCode, narrowed to a byte.
 */
using SocialServiceLayer.Photon;

internal abstract class SocialEventBase : SocialEventHandlerBase
{
    public abstract SocialEventCode GetEventCode();
    public override int GetEventId() { return (byte)GetEventCode(); }
}
