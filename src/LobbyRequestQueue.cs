using System.Collections.Generic;

/// <summary>
/// The lobby request queue: requests go out one at a time, each once the one before it has its
/// answer; ClearWaiting drops the requests still waiting.
/// </summary>
internal sealed class LobbyRequestQueue
{
	static readonly LobbyRequestQueue instance = new LobbyRequestQueue();

	readonly Queue<QueuedRequest> waiting = new Queue<QueuedRequest>();
	bool sending;

	public static LobbyRequestQueue GetInstance()
	{
		return instance;
	}

	public void Enqueue(QueuedRequest request)
	{
		waiting.Enqueue(request);
		if (!sending)
			SendNext();
	}

	public void ClearWaiting()
	{
		waiting.Clear();
	}

	void SendNext()
	{
		sending = waiting.Count > 0;
		if (sending)
			waiting.Dequeue().Send(SendNext);
	}
}

/// <summary>
/// A request waiting in the lobby queue.
/// </summary>
internal sealed class QueuedRequest
{
	readonly RequestBase2 request;

	public QueuedRequest(RequestBase2 request)
	{
		this.request = request;
	}

	public void Send(System.Action afterAnswer)
	{
		request.Send(afterAnswer);
	}
}
