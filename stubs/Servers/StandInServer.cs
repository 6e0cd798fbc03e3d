// Stand-in for the game's servers: each runs in this process under its application name, keeps its state in memory and answers the operations the Photon peer stand-in hands it.
using System.Collections.Generic;
using ExitGames.Client.Photon;

namespace Servers
{
	public abstract class StandInServer
	{
		static readonly Dictionary<string, StandInServer> servers = new Dictionary<string, StandInServer>();

		public const short Ok = 0;
		public const short UnknownOperation = -2;

		public static StandInServer Find(string applicationName)
		{
			if (servers.Count == 0)
				Start();
			StandInServer server;
			return servers.TryGetValue(applicationName, out server) ? server : null;
		}

		/// <summary>
		/// Starts every server with the data of one returning player.
		/// </summary>
		public static void Start()
		{
			servers.Clear();
			servers["Lobby"] = new ConnectionOnlyServer();
			servers["Social"] = new ConnectionOnlyServer();
			servers["Chat"] = new ConnectionOnlyServer();
			servers["WebServices"] = new WebServicesServer(new PlayerRecord());
		}

		readonly List<PhotonPeer> clients = new List<PhotonPeer>();

		public virtual void Connected(PhotonPeer client)
		{
			clients.Add(client);
		}

		/// <summary>
		/// Raises an event to every client connected to this server.
		/// </summary>
		protected void RaiseEvent(byte code, Dictionary<byte, object> parameters)
		{
			foreach (PhotonPeer client in clients)
				client.Raise(new EventData { Code = code, Parameters = parameters });
		}

		public OperationResponse Handle(byte operationCode, Dictionary<byte, object> parameters)
		{
			OperationResponse response = new OperationResponse();
			if (!Answer(operationCode, parameters, response.Parameters))
				response.ReturnCode = UnknownOperation;
			return response;
		}

		/// <summary>
		/// Fills the answer's parameters; false when this server has no such operation.
		/// </summary>
		protected abstract bool Answer(byte operationCode, Dictionary<byte, object> parameters, Dictionary<byte, object> answer);
	}

	/// <summary>
	/// A server that only accepts connections in this build.
	/// </summary>
	sealed class ConnectionOnlyServer : StandInServer
	{
		protected override bool Answer(byte operationCode, Dictionary<byte, object> parameters, Dictionary<byte, object> answer)
		{
			return false;
		}
	}

	/// <summary>
	/// What the servers hold of the player: a returning player has finished the tutorial.
	/// </summary>
	public sealed class PlayerRecord
	{
		public bool TutorialCompleted = true;
		public string StartupConfig = "returning";
	}
}
