using System;
using ExitGames.Client.Photon;
using Svelto.ServiceLayer;

/// <summary>
/// A request to one of the game's servers: it sends the operation its subclass builds and hands
/// the server's answer to answerCompleted. An answer with an error code is sent again while
/// retries are left, then fails with serviceBehaviour, the description the error dialog shows.
/// </summary>
internal abstract class RequestBase2 : IServiceRequest
{
	protected readonly ServiceBehaviour serviceBehaviour;
	object answer;
	int retriesLeft;
	readonly int retries;

	protected RequestBase2(string errorTitle, string errorBody, int retries)
	{
		this.retries = retries;
		serviceBehaviour = new ServiceBehaviour(errorTitle, errorBody);
		serviceBehaviour.MainBehaviour = Execute;
	}

	/// <summary>
	/// The server the request goes to.
	/// </summary>
	protected virtual ServiceConnection Connection
	{
		get { return ServiceConnection.Lobby; }
	}

	protected abstract byte GetOperationCode();

	/// <summary>
	/// By default the operation carries no parameters.
	/// </summary>
	protected virtual OperationRequest BuildOperationRequest()
	{
		return new OperationRequest { OperationCode = GetOperationCode(), Parameters = new System.Collections.Generic.Dictionary<byte, object>() };
	}

	/// <summary>
	/// The return and operation codes an answer is taken to carry when it carries none; the
	/// stand-in servers' answers always carry both.
	/// </summary>
	protected virtual short GetDefaultShortCode()
	{
		return 0;
	}

	protected virtual byte GetDefaultByteCode()
	{
		return GetOperationCode();
	}

	protected abstract void answerCompleted(OperationResponse response);

	/// <summary>
	/// Runs after an answer is handled, before the success callback.
	/// </summary>
	protected virtual void onCompleteEvent()
	{
	}

	protected virtual void OnFailed(Exception exception)
	{
		serviceBehaviour.exceptionThrown = exception;
		IServiceAnswerBase set = answer as IServiceAnswerBase;
		if (set != null && set.failed != null)
			set.failed(serviceBehaviour);
	}

	protected object processAnswer()
	{
		return answer;
	}

	protected void setAnswer(object value)
	{
		answer = value;
	}

	public virtual void Execute()
	{
		retriesLeft = retries;
		Send(null);
	}

	/// <summary>
	/// Sends the operation now; afterAnswer, when given, runs once the answer is handled.
	/// </summary>
	internal void Send(Action afterAnswer)
	{
		OperationRequest request = BuildOperationRequest();
		request.OperationCode = GetOperationCode();
		Connection.Send(request, response =>
		{
			if (response.ReturnCode != 0 && retriesLeft-- > 0)
			{
				Send(afterAnswer);
				return;
			}
			if (response.ReturnCode != 0)
			{
				serviceBehaviour.errorCode = response.ReturnCode;
				OnFailed(new Exception(response.DebugMessage));
			}
			else
			{
				answerCompleted(response);
			}
			if (afterAnswer != null)
				afterAnswer();
		});
	}
}
