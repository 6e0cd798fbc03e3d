using ExitGames.Client.Photon;

/// <summary>
/// A request whose answer is a value: ParseResponse reads it from the server's answer, through
/// AnswerableRequest, so a parse that throws reaches OnFailed and skips the success callback.
/// </summary>
internal abstract class PhotonRequestBase2<T> : AnswerableRequest<T>
{
	protected PhotonRequestBase2(string errorTitle, string errorBody, int retries) : base(errorTitle, errorBody, retries)
	{
	}

	protected abstract T ParseResponse(OperationResponse response);

	protected sealed override T onAnswerCompleted(OperationResponse result)
	{
		return ParseResponse(result);
	}
}
