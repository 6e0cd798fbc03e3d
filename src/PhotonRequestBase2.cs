using System;
using ExitGames.Client.Photon;
using Svelto.ServiceLayer;

/// <summary>
/// A request whose answer is a value: ParseResponse reads it from the server's answer. A parse
/// that throws reaches OnFailed and skips the success callback.
/// </summary>
internal abstract class PhotonRequestBase2<T> : RequestBase2, IAnswerOnComplete<T>
{
	protected PhotonRequestBase2(string errorTitle, string errorBody, int retries) : base(errorTitle, errorBody, retries)
	{
	}

	protected abstract T ParseResponse(OperationResponse response);

	public IServiceAnswer<T> GetAnswer()
	{
		return processAnswer() as IServiceAnswer<T>;
	}

	public IServiceRequest SetAnswer(IServiceAnswer<T> answer)
	{
		setAnswer(answer);
		return this;
	}

	protected override void answerCompleted(OperationResponse response)
	{
		T result;
		try
		{
			result = ParseResponse(response);
			onCompleteEvent();
		}
		catch (Exception exception)
		{
			OnFailed(exception);
			return;
		}
		if (GetAnswer() != null && GetAnswer().succeed != null)
			GetAnswer().succeed(result);
	}
}
