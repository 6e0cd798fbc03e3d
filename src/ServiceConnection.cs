using System;
using System.Collections;
using System.Collections.Generic;
using ExitGames.Client.Photon;

/// <summary>
/// One connection to a game server through a Photon peer. Once connecting, it services the peer
/// every frame, which delivers the server's answers and events; polling IsConnected services it
/// too.
/// </summary>
internal sealed class ServiceConnection : IPhotonPeerListener, ILobbyClient
{
	public static readonly ServiceConnection WebServices = new ServiceConnection("WebServices");
	public static readonly ServiceConnection Lobby = new ServiceConnection("Lobby");
	public static readonly ServiceConnection Social = new ServiceConnection("Social");
	public static readonly ServiceConnection Chat = new ServiceConnection("Chat");
	public static readonly ServiceConnection SinglePlayer = new ServiceConnection("SinglePlayer");

	/// <summary>
	/// The servers run on this machine.
	/// </summary>
	public static string ServerAddress = "localhost";

	public const short ConnectionLost = -1;

	readonly PhotonPeer peer;
	readonly string application;
	readonly Dictionary<byte, Queue<Action<OperationResponse>>> waiting = new Dictionary<byte, Queue<Action<OperationResponse>>>();
	Action<EventData> onEvent = delegate { };
	Action<bool> onStatus = delegate { };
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
		Svelto.Tasks.TaskRunner.Instance.Run(ServiceEachFrame());
	}

	public bool IsConnected()
	{
		peer.Service();
		return connected;
	}

	public void AddEventListener(Action<EventData> listener)
	{
		onEvent += listener;
	}

	public void RemoveEventListener(Action<EventData> listener)
	{
		onEvent -= listener;
	}

	/// <summary>
	/// Status listeners hear true when the connection is made and false when it is lost.
	/// </summary>
	public void AddStatusListener(Action<bool> listener)
	{
		onStatus += listener;
	}

	public void RemoveStatusListener(Action<bool> listener)
	{
		onStatus -= listener;
	}

	/// <summary>
	/// Connects first when needed; answers to one operation code come back in the order sent.
	/// </summary>
	public void Send(OperationRequest request, Action<OperationResponse> onResponse)
	{
		Connect();
		byte operationCode = request.OperationCode;
		if (!waiting.ContainsKey(operationCode))
			waiting[operationCode] = new Queue<Action<OperationResponse>>();
		waiting[operationCode].Enqueue(onResponse);
		peer.OpCustom(request, true);
	}

	IEnumerator ServiceEachFrame()
	{
		while (connecting)
		{
			yield return null;
			peer.Service();
		}
	}

	/// <summary>
	/// A lost connection answers every operation still waiting with ConnectionLost.
	/// </summary>
	void IPhotonPeerListener.OnStatusChanged(StatusCode statusCode)
	{
		connected = statusCode == StatusCode.Connect;
		connecting = connected;
		onStatus(connected);
		if (connected)
			return;
		List<KeyValuePair<byte, Action<OperationResponse>>> lost = new List<KeyValuePair<byte, Action<OperationResponse>>>();
		foreach (KeyValuePair<byte, Queue<Action<OperationResponse>>> operation in waiting)
			while (operation.Value.Count > 0)
				lost.Add(new KeyValuePair<byte, Action<OperationResponse>>(operation.Key, operation.Value.Dequeue()));
		foreach (KeyValuePair<byte, Action<OperationResponse>> answer in lost)
			answer.Value(new OperationResponse { OperationCode = answer.Key, ReturnCode = ConnectionLost });
	}

	void IPhotonPeerListener.OnOperationResponse(OperationResponse operationResponse)
	{
		waiting[operationResponse.OperationCode].Dequeue()(operationResponse);
	}

	void IPhotonPeerListener.OnEvent(EventData eventData)
	{
		onEvent(eventData);
	}
}
