using System.Collections.Generic;

/// <summary>
/// The lobby request queue: requests go out one at a time, each once the one before it has its
/// answer; agym drops the requests still waiting.
/// </summary>
internal sealed class cty
{
	static readonly cty instance = new cty();

	readonly Queue<bwr> waiting = new Queue<bwr>();
	bool sending;

	public static cty agyi()
	{
		return instance;
	}

	public void agyj(bwr request)
	{
		waiting.Enqueue(request);
		if (!sending)
			SendNext();
	}

	public void agym()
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
internal sealed class bwr
{
	readonly RequestBase2 request;

	public bwr(RequestBase2 request)
	{
		this.request = request;
	}

	public void Send(System.Action afterAnswer)
	{
		request.Send(afterAnswer);
	}
}
