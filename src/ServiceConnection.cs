using System;
using System.Collections.Generic;
using ExitGames.Client.Photon;

/// <summary>
/// One connection to a game server through a Photon peer. Answers arrive when the connection is
/// serviced: polling IsConnected services it, and so does a request until its answer is in.
/// </summary>
internal sealed class ServiceConnection : IPhotonPeerListener
{
	public static readonly ServiceConnection WebServices = new ServiceConnection("WebServices");
	public static readonly ServiceConnection Lobby = new ServiceConnection("Lobby");
	public static readonly ServiceConnection Social = new ServiceConnection("Social");
	public static readonly ServiceConnection Chat = new ServiceConnection("Chat");

	/// <summary>
	/// The servers run on this machine.
	/// </summary>
	public static string ServerAddress = "localhost";

	readonly PhotonPeer peer;
	readonly string application;
	readonly Dictionary<byte, Queue<Action<OperationResponse>>> waiting = new Dictionary<byte, Queue<Action<OperationResponse>>>();
	bool connecting;
	bool connected;

	ServiceConnection(string application)
	{
		this.application = application;
		peer = new PhotonPeer(this, ConnectionProtocol.Udp);
	}

	public void Connect()
	{
		if (connecting)
			return;
		connecting = true;
		peer.Connect(ServerAddress, application);
	}

	public bool IsConnected()
	{
		peer.Service();
		return connected;
	}

	/// <summary>
	/// Connects first when needed and services the connection each frame until the answer is in;
	/// answers to one operation code come back in the order sent.
	/// </summary>
	public void Send(OperationRequest request, Action<OperationResponse> onResponse)
	{
		Connect();
		byte operationCode = request.OperationCode;
		if (!waiting.ContainsKey(operationCode))
			waiting[operationCode] = new Queue<Action<OperationResponse>>();
		bool answered = false;
		waiting[operationCode].Enqueue(response =>
		{
			answered = true;
			onResponse(response);
		});
		peer.OpCustom(request, true);
		Svelto.Tasks.TaskRunner.Instance.Run(ServiceUntil(() => answered));
	}

	System.Collections.IEnumerator ServiceUntil(Func<bool> answered)
	{
		while (!answered())
		{
			yield return null;
			peer.Service();
		}
	}

	void IPhotonPeerListener.OnStatusChanged(StatusCode statusCode)
	{
		connected = statusCode == StatusCode.Connect;
		connecting = connected;
	}

	void IPhotonPeerListener.OnOperationResponse(OperationResponse operationResponse)
	{
		waiting[operationResponse.OperationCode].Dequeue()(operationResponse);
	}
}
