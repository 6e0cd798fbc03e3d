using System;

/// <summary>
/// A request to the lobby. One that requires authentication fails unless the player's lobby
/// session is open.
/// </summary>
internal abstract class LobbyServiceRequest<T> : PhotonRequestBase2<T>
{
	protected LobbyServiceRequest(string errorTitle, string errorBody, int retries) : base(errorTitle, errorBody, retries)
	{
	}

	public virtual bool RequiresAuthentication()
	{
		return false;
	}

	public override void Execute()
	{
		if (RequiresAuthentication() && !LobbyPlayerSession.IsOpen())
			OnFailed(new InvalidOperationException());
		else
			base.Execute();
	}
}
