using System;
using ExitGames.Client.Photon;
using Svelto.Context;

/// <summary>
/// Tells its listeners when the web services take one of the player's robots out of the shop.
/// </summary>
internal sealed class SubmissionTracker : IDependencyInjectable, IWaitForFrameworkDestruction
{
	public const byte SubmissionRemovedEvent = 1;

	Action onRemoved = delegate { };

	public void AddListener(Action listener)
	{
		onRemoved += listener;
	}

	public void OnDependenciesInjected()
	{
		ServiceConnection.WebServices.AddEventListener(OnEvent);
	}

	public void OnFrameworkDestroyed()
	{
		ServiceConnection.WebServices.RemoveEventListener(OnEvent);
	}

	void OnEvent(EventData eventData)
	{
		if (eventData.Code == SubmissionRemovedEvent)
			onRemoved();
	}
}
