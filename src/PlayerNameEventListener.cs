using ExitGames.Client.Photon;

/// <summary>
/// A social event module whose listeners hear the player the event names (parameter 1).
/// </summary>
internal abstract class PlayerNameEventListener : SocialEventListenerBase<string>
{
	protected override void OnEventReceived(EventData eventData)
	{
		DispatchEvent((string)eventData.Parameters[1]);
	}
}
