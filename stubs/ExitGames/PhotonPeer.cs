// Stand-in for Photon's client peer (ExitGames.Client.Photon): hands each connect and operation to the stand-in server of that application in this process and delivers the answers on the next frame's Service call.
using System.Collections.Generic;

namespace ExitGames.Client.Photon
{
	public enum StatusCode
	{
		Connect = 1024,
		Disconnect = 1025
	}

	public enum ConnectionProtocol
	{
		Udp,
		Tcp
	}

	public interface IPhotonPeerListener
	{
		void OnOperationResponse(OperationResponse operationResponse);
		void OnStatusChanged(StatusCode statusCode);
		void OnEvent(EventData eventData);
	}

	/// <summary>
	/// Photon's hashtable: any keys, any values.
	/// </summary>
	public class Hashtable : Dictionary<object, object>
	{
		public new object this[object key]
		{
			get
			{
				object value;
				return TryGetValue(key, out value) ? value : null;
			}
			set { base[key] = value; }
		}
	}

	public sealed class EventData
	{
		public byte Code;
		public Dictionary<byte, object> Parameters = new Dictionary<byte, object>();
	}

	public sealed class OperationRequest
	{
		public byte OperationCode;
		public Dictionary<byte, object> Parameters;
	}

	public sealed class OperationResponse
	{
		public byte OperationCode;
		public short ReturnCode;
		public string DebugMessage;
		public Dictionary<byte, object> Parameters = new Dictionary<byte, object>();

		public object this[byte parameterCode]
		{
			get { return Parameters[parameterCode]; }
		}
	}

	public class PhotonPeer
	{
		readonly IPhotonPeerListener listener;
		readonly Queue<KeyValuePair<int, System.Action>> answers = new Queue<KeyValuePair<int, System.Action>>();
		Servers.StandInServer server;

		public PhotonPeer(IPhotonPeerListener listener, ConnectionProtocol protocol)
		{
			this.listener = listener;
		}

		public bool Connect(string serverAddress, string applicationName)
		{
			server = Servers.StandInServer.Find(applicationName);
			if (server != null)
				server.Connected(this);
			StatusCode status = server != null ? StatusCode.Connect : StatusCode.Disconnect;
			Answer(() => listener.OnStatusChanged(status));
			return true;
		}

		public void Disconnect()
		{
			server = null;
			Answer(() => listener.OnStatusChanged(StatusCode.Disconnect));
		}

		/// <summary>
		/// The server handles the operation at once; its answer arrives from the next frame on.
		/// </summary>
		public bool OpCustom(OperationRequest operationRequest, bool sendReliable)
		{
			if (server == null)
				return false;
			OperationResponse response = server.Handle(operationRequest.OperationCode, operationRequest.Parameters);
			response.OperationCode = operationRequest.OperationCode;
			Answer(() => listener.OnOperationResponse(response));
			return true;
		}

		/// <summary>
		/// Delivers the answers queued in earlier frames.
		/// </summary>
		public void Service()
		{
			while (answers.Count > 0 && answers.Peek().Key < UnityEngine.Time.frameCount)
				answers.Dequeue().Value();
		}

		/// <summary>
		/// The server raises an event to this peer; it arrives from the next frame on.
		/// </summary>
		public void Raise(EventData eventData)
		{
			Answer(() => listener.OnEvent(eventData));
		}

		void Answer(System.Action delivery)
		{
			answers.Enqueue(new KeyValuePair<int, System.Action>(UnityEngine.Time.frameCount, delivery));
		}
	}
}
