/*
 * Fetches a string array from the Photon server and keeps it in PhotonSessionState.cachedStrings.
 * Once the first response has been parsed into that cache, later executions answer straight from
 * it.
 */
using ExitGames.Client.Photon;
using Svelto.ServiceLayer;

internal sealed class GetStringArrayRequest : PhotonServiceRequest<string[]>, IServiceRequest, IAnswerOnComplete<string[]>, IPhotonServiceRequest
{
	public GetStringArrayRequest() : base(StringTable2.GetString(462406172), StringTable2.GetString(462406219), 0)
	{
	}

	public override void Execute()
	{
		// With a cache present, the answer is given synchronously and the base request never runs.
		if (PhotonSessionState.cachedStrings != null)
		{
			GetAnswer().succeed.Invoke(PhotonSessionState.cachedStrings);
			return;
		}
		base.Execute();
	}

	protected override byte GetOperationCode()
	{
		return 13;
	}

	protected override OperationRequest BuildOperationRequest()
	{
		return new OperationRequest();
	}

	protected override string[] ParseResponse(OperationResponse response)
	{
		PhotonSessionState.cachedStrings = (string[])response.Parameters[20];
		return PhotonSessionState.cachedStrings;
	}
}
