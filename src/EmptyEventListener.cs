using ExitGames.Client.Photon;

/// <summary>
/// A social event module for an event that carries nothing its listeners need, so they hear the
/// module itself.
/// </summary>
internal abstract class EmptyEventListener<TSelf> : SocialEventListenerBase<TSelf> where TSelf : EmptyEventListener<TSelf>
{
	protected override void OnEventReceived(EventData eventData)
	{
		DispatchEvent((TSelf)this);
	}
}
