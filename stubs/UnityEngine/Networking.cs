// Stand-in for UnityEngine.Networking (UNet): a client connects to a server listening on a port of this machine, and each side's bytes reach the other's handlers from the next frame on.
using System.Collections.Generic;

namespace UnityEngine.Networking
{
	/// <summary>
	/// How a connection behaves; the stand-in keeps the values it is given.
	/// </summary>
	public class ConnectionConfig
	{
		public uint DisconnectTimeout = 2000;
		public ushort PacketSize = 1440;
		public uint PingTimeout = 500;
	}

	public delegate void NetworkMessageDelegate(NetworkMessage netMsg);

	/// <summary>
	/// A message as its handler gets it: the connection it came over and its bytes.
	/// </summary>
	public class NetworkMessage
	{
		public short msgType;
		public NetworkConnection conn;
		public byte[] bytes;
	}

	public static class MsgType
	{
		public const short Connect = 32;
		public const short Disconnect = 33;
		public const short Highest = 47;
	}

	/// <summary>
	/// One end of a connection; bytes sent on it reach the other end's data handler.
	/// </summary>
	public class NetworkConnection
	{
		public int connectionId;
		internal NetworkConnection peer;
		internal Dictionary<short, NetworkMessageDelegate> handlers;

		public bool SendBytes(byte[] bytes, int numBytes, int channelId)
		{
			if (peer == null)
				return false;
			byte[] copy = new byte[numBytes];
			System.Array.Copy(bytes, copy, numBytes);
			NetworkTransport.Deliver(peer, MsgType.Highest + 1, copy);
			return true;
		}
	}

	/// <summary>
	/// A server listening on a port of this machine.
	/// </summary>
	public class NetworkServerSimple
	{
		internal static readonly Dictionary<int, NetworkServerSimple> listening = new Dictionary<int, NetworkServerSimple>();
		internal readonly Dictionary<short, NetworkMessageDelegate> handlers = new Dictionary<short, NetworkMessageDelegate>();
		readonly List<NetworkConnection> accepted = new List<NetworkConnection>();
		int port = -1;

		/// <summary>
		/// A client that disconnects is dropped.
		/// </summary>
		public NetworkServerSimple()
		{
			handlers[MsgType.Disconnect] = message => accepted.Remove(message.conn);
		}

		public bool Listen(int serverListenPort)
		{
			port = serverListenPort;
			listening[port] = this;
			return true;
		}

		public void Stop()
		{
			if (listening.TryGetValue(port, out NetworkServerSimple server) && server == this)
				listening.Remove(port);
			foreach (NetworkConnection connection in accepted)
				if (connection.peer != null)
					NetworkTransport.Deliver(connection.peer, MsgType.Disconnect, null);
			accepted.Clear();
		}

		public void RegisterHandler(short msgType, NetworkMessageDelegate handler)
		{
			handlers[msgType] = handler;
		}

		public List<NetworkConnection> connections
		{
			get { return accepted; }
		}

		internal NetworkConnection Accept(NetworkConnection client)
		{
			NetworkConnection connection = new NetworkConnection { connectionId = accepted.Count + 1, peer = client, handlers = handlers };
			client.peer = connection;
			accepted.Add(connection);
			NetworkTransport.Deliver(connection, MsgType.Connect, null);
			return connection;
		}
	}

	public class NetworkClient
	{
		readonly NetworkConnection connection = new NetworkConnection { handlers = new Dictionary<short, NetworkMessageDelegate>() };
		ConnectionConfig config;
		bool connected;

		public NetworkClient()
		{
			RegisterHandler(MsgType.Connect, message => connected = true);
			RegisterHandler(MsgType.Disconnect, message => { connected = false; connection.peer = null; });
		}

		public bool isConnected
		{
			get { return connected; }
		}

		public bool Configure(ConnectionConfig config, int maxConnections)
		{
			this.config = config;
			return maxConnections > 0;
		}

		/// <summary>
		/// Reaches the server listening on the port when the host is this machine; the connection
		/// is made from the next frame on.
		/// </summary>
		public void Connect(string serverIp, int serverPort)
		{
			NetworkServerSimple server;
			if ((serverIp == "localhost" || serverIp == "127.0.0.1") && NetworkServerSimple.listening.TryGetValue(serverPort, out server))
				NetworkTransport.Deliver(connection, MsgType.Connect, null, () => server.Accept(connection));
		}

		public void Disconnect()
		{
			NetworkConnection server = connection.peer;
			connected = false;
			connection.peer = null;
			if (server != null)
				NetworkTransport.Deliver(server, MsgType.Disconnect, null);
		}

		public void RegisterHandler(short msgType, NetworkMessageDelegate handler)
		{
			NetworkMessageDelegate before;
			connection.handlers.TryGetValue(msgType, out before);
			connection.handlers[msgType] = before == null ? handler : before + handler;
		}

		public bool SendBytes(byte[] data, int numBytes, int channelId)
		{
			return connected && connection.SendBytes(data, numBytes, channelId);
		}
	}

	/// <summary>
	/// Delivers what was sent in one frame from the next frame on, at the start of the frame's
	/// updates.
	/// </summary>
	internal static class NetworkTransport
	{
		static readonly Queue<KeyValuePair<int, System.Action>> queued = new Queue<KeyValuePair<int, System.Action>>();
		static Pump pump;

		internal static void Deliver(NetworkConnection to, short msgType, byte[] bytes, System.Action before = null)
		{
			if (pump == null)
			{
				GameObject pumpObject = new GameObject("UNet");
				Object.DontDestroyOnLoad(pumpObject);
				pump = pumpObject.AddComponent<Pump>();
			}
			queued.Enqueue(new KeyValuePair<int, System.Action>(Time.frameCount, () =>
			{
				if (before != null)
					before();
				NetworkMessageDelegate handler;
				if (to.handlers != null && to.handlers.TryGetValue(msgType, out handler))
					handler(new NetworkMessage { msgType = msgType, conn = to, bytes = bytes });
			}));
		}

		internal sealed class Pump : MonoBehaviour
		{
			void Update()
			{
				while (queued.Count > 0 && queued.Peek().Key < Time.frameCount)
					queued.Dequeue().Value();
			}
		}
	}
}
