using System;
using ExitGames.Client.Photon;
using Svelto.ServiceLayer;

/// <summary>
/// A request to the web services: subclasses build the operation and parse its answer. A failed
/// answer, or a parse that throws, reaches the failure callback with this request's error title and
/// body.
/// </summary>
internal abstract class WebServiceRequest<T> : IServiceRequest, IAnswerOnComplete<T>
{
	readonly string errorTitle;
	readonly string errorBody;
	readonly int errorCode;
	IServiceAnswer<T> answer;

	protected WebServiceRequest(string errorTitle, string errorBody, int errorCode)
	{
		this.errorTitle = errorTitle;
		this.errorBody = errorBody;
		this.errorCode = errorCode;
	}

	protected abstract byte GetOperationCode();

	/// <summary>
	/// By default the operation carries no parameters.
	/// </summary>
	protected virtual OperationRequest BuildOperationRequest()
	{
		return new OperationRequest { OperationCode = GetOperationCode(), Parameters = new System.Collections.Generic.Dictionary<byte, object>() };
	}

	protected abstract T ParseResponse(OperationResponse response);

	public IServiceRequest SetAnswer(IServiceAnswer<T> answer)
	{
		this.answer = answer;
		return this;
	}

	public void Execute()
	{
		ServiceConnection.WebServices.Send(BuildOperationRequest(), OnResponse);
	}

	void OnResponse(OperationResponse response)
	{
		T result;
		try
		{
			if (response.ReturnCode != 0)
				throw new Exception(response.DebugMessage);
			result = ParseResponse(response);
		}
		catch (Exception exception)
		{
			OnError(exception);
			return;
		}
		if (answer != null && answer.succeed != null)
			answer.succeed(result);
	}

	protected virtual void OnError(Exception exception)
	{
		if (answer != null && answer.failed != null)
			answer.failed(new ServiceBehaviour(errorTitle, errorBody, errorCode));
	}
}
