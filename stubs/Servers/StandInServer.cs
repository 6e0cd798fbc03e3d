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
		public const short InvalidParameters = -3;

		public static StandInServer Find(string applicationName)
		{
			if (servers.Count == 0)
				Start();
			StandInServer server;
			return servers.TryGetValue(applicationName, out server) ? server : null;
		}

		/// <summary>
		/// Starts every server with the data of one returning player; servers already running drop
		/// their clients.
		/// </summary>
		public static void Start()
		{
			foreach (StandInServer running in servers.Values)
				foreach (PhotonPeer client in running.clients)
					client.Disconnect();
			servers.Clear();
			PlayerRecord player = new PlayerRecord();
			servers["Lobby"] = new LobbyServer(player);
			servers["Social"] = new SocialServer(player);
			servers["Chat"] = new ChatServer(player);
			servers["WebServices"] = new WebServicesServer(player);
			servers["SinglePlayer"] = new SinglePlayerServer(player);
		}

		/// <summary>
		/// The record of the player the servers hold.
		/// </summary>
		public static PlayerRecord Player
		{
			get { return ((WebServicesServer)Find("WebServices")).Record; }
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

		/// <summary>
		/// An operation whose parameters the server can't read answers InvalidParameters.
		/// </summary>
		public OperationResponse Handle(byte operationCode, Dictionary<byte, object> parameters)
		{
			OperationResponse response = new OperationResponse();
			try
			{
				response.ReturnCode = AnswerWithCode(operationCode, parameters ?? new Dictionary<byte, object>(), response.Parameters);
			}
			catch (System.Exception exception)
			{
				response.ReturnCode = InvalidParameters;
				response.DebugMessage = exception.Message;
			}
			return response;
		}

		protected virtual short AnswerWithCode(byte operationCode, Dictionary<byte, object> parameters, Dictionary<byte, object> answer)
		{
			return Answer(operationCode, parameters, answer) ? Ok : UnknownOperation;
		}

		/// <summary>
		/// Fills the answer's parameters; false when this server has no such operation.
		/// </summary>
		protected abstract bool Answer(byte operationCode, Dictionary<byte, object> parameters, Dictionary<byte, object> answer);
	}

	/// <summary>
	/// What the servers hold of one returning player: it has finished the tutorial and owns a
	/// robot, a weapon table and cube rarities, and it keeps what the player saves.
	/// </summary>
	public sealed partial class PlayerRecord
	{
		public string Name = "player";
		public bool TutorialCompleted = true;
		public string StartupConfig = "returning";
		/// <summary>
		/// The movement toggles: strafe run, dodge, barrel roll.
		/// </summary>
		public bool[] Flags = { true, false, true };
		public bool ProfileFlag = true;
		public string ProfileText = "garage";
		public int[] Points = { 1200, 35 };
		public int[] Stats = { 10, 4, 2, 7 };
		public string[] Strings = { "462406172", "462406219" };
		public float[][] Ranges = { new[] { 0f, 10f }, new[] { 5f, 15f }, new[] { 10f, 20f } };
		public Dictionary<string, object> ProfileValues = new Dictionary<string, object> { { "wins", 7L } };
		public Dictionary<string, object> SocialProfile = new Dictionary<string, object> { { "name", "player" }, { "level", 12L } };
		public Dictionary<int, float> WeaponDamage = new Dictionary<int, float> { { 101, 25f }, { 102, 60f }, { 401, 40f } };
		public Dictionary<int, int> WeaponMagazines = new Dictionary<int, int> { { 401, 8 } };
		public Dictionary<uint, string> CubeRarities = new Dictionary<uint, string> { { 0x1A, "462354868" }, { 0x2B, "462354925" }, { 1, "462354868" }, { 2, "462354925" } };
		public uint[] MatchState = { 77, 3, 1 };
		public bool MatchStarted = true;
		public Dictionary<string, int> Rooms = new Dictionary<string, int> { { "practice", 1 } };
		public HashSet<uint> TutorialRobots = new HashSet<uint> { 9 };
		public List<int> SavedChanges = new List<int>();
		public List<string> CrateCategories = new List<string>();
		public int SessionLogs;
		public int SyncedCount;
		public string Status;
		public int RobotCount = 1;
		public List<string> MatchPlayers = new List<string> { "player", "mate", "rival" };
		public List<string> MatchRobots = new List<string> { "Crawler", "Hoverbike", "Tank" };
		public Dictionary<string, byte[]> Clans = new Dictionary<string, byte[]> { { "462371074", new byte[] { 7 } } };
		public Dictionary<string, int> MatchPreview;
		public List<string> TrainingMatches = new List<string>();
	}
}
