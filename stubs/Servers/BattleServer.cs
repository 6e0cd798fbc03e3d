// Stand-in for the game's battle server: it holds the cube types, the cube limit tiers, the local player's robot, a bot robot and a fusion tower, starts a match of the player against the bot (or a remote player) on a port of this machine (with a base for each team when the player queued for that mode), and carries the battle's network events: it applies the hits of each shot to the robots' cubes as the shot says and relays the shot, reports hits on hard points and AI shots, reports a robot left without cubes as destroyed and respawns it when asked, keeps the bonus requests, lock-ons and damage reports it is sent and confirms destroyed cubes, heals, runs surrender votes and tower captures, and ends the match on a surrender.
using System.Collections.Generic;
using Network.Events;
using UnityEngine;
using UnityEngine.Networking;

namespace Servers
{
	public sealed class BattleServer
	{
		public sealed class CubeType
		{
			public uint id;
			public string prefab;
			public uint weight;
			public int value;
			public int health;
			public bool hardPoint;
		}

		/// <summary>
		/// A cube of a robot, on its grid cell.
		/// </summary>
		public sealed class Cube
		{
			public uint type;
			public byte x;
			public byte y;
			public byte z;
		}

		public sealed class Robot
		{
			public int playerId;
			public int machineId;
			public int teamId;
			public string name;
			public bool isLocal;
			public bool isAi;
			public uint tier;
			public float x;
			public float z;
			public Cube[] cubes;
			/// <summary>
			/// Where the robot stands now: the body the battle in this process moves for it.
			/// </summary>
			public Transform body;
		}

		/// <summary>
		/// A team's base: its machine, where it stands and the health it starts with.
		/// </summary>
		public sealed class TeamBase
		{
			public int teamId;
			public int machineId;
			public float x;
			public float z;
			public int health;
		}

		/// <summary>
		/// A fusion tower, held by a team, with its cubes.
		/// </summary>
		public sealed class Tower
		{
			public int towerId;
			public int teamId;
			public float x;
			public float z;
			public Cube[] cubes;
		}

		public sealed class Match
		{
			public bool againstBots;
			public int killLimit;
			public Tower[] towers;
			public CubeType[] cubeTypes;
			public uint[] tierLimits;
			public Robot[] robots;
			public TeamBase[] teamBases;
			public string host;
			public int port;
		}

		public static readonly CubeType[] cubeTypes =
		{
			new CubeType { id = 1, prefab = "Cube", weight = 1, value = 10, health = 100 },
			new CubeType { id = 2, prefab = "Wheel", weight = 3, value = 30, health = 150 },
			new CubeType { id = 3, prefab = "Wing", weight = 2, value = 20, health = 80 },
			new CubeType { id = 4, prefab = "HoverBlade", weight = 2, value = 20, health = 80 },
			new CubeType { id = 5, prefab = "InsectLeg", weight = 2, value = 20, health = 120 },
			new CubeType { id = 6, prefab = "MechLeg", weight = 4, value = 40, health = 200 },
			new CubeType { id = 7, prefab = "RailGun", weight = 2, value = 50, health = 100, hardPoint = true },
			new CubeType { id = 8, prefab = "ShieldModule", weight = 1, value = 15, health = 60 },
			new CubeType { id = 9, prefab = "PowerModule", weight = 1, value = 15, health = 60 },
			new CubeType { id = 10, prefab = "TeleportModule", weight = 1, value = 15, health = 60 },
			new CubeType { id = 11, prefab = "EmpModule", weight = 1, value = 15, health = 60 },
			new CubeType { id = 12, prefab = "Module", weight = 1, value = 15, health = 60 }
		};

		public static readonly uint[] tierLimits = { 20, 60, 200 };

		/// <summary>
		/// Two rows of body cubes on four wheels, with a wing, a hover blade, an insect leg, a mech
		/// leg, a rail gun in the middle and a shield, power, teleport and EMP module in the corners
		/// on top.
		/// </summary>
		public readonly Cube[] playerRobot =
		{
			new Cube { type = 2, x = 0, y = 0, z = 0 },
			new Cube { type = 2, x = 2, y = 0, z = 0 },
			new Cube { type = 2, x = 0, y = 0, z = 2 },
			new Cube { type = 2, x = 2, y = 0, z = 2 },
			new Cube { type = 1, x = 0, y = 1, z = 0 },
			new Cube { type = 1, x = 1, y = 1, z = 0 },
			new Cube { type = 1, x = 2, y = 1, z = 0 },
			new Cube { type = 1, x = 0, y = 1, z = 1 },
			new Cube { type = 1, x = 1, y = 1, z = 1 },
			new Cube { type = 1, x = 2, y = 1, z = 1 },
			new Cube { type = 1, x = 0, y = 1, z = 2 },
			new Cube { type = 1, x = 1, y = 1, z = 2 },
			new Cube { type = 1, x = 2, y = 1, z = 2 },
			new Cube { type = 3, x = 1, y = 2, z = 0 },
			new Cube { type = 4, x = 0, y = 2, z = 1 },
			new Cube { type = 5, x = 2, y = 2, z = 1 },
			new Cube { type = 6, x = 1, y = 2, z = 2 },
			new Cube { type = 7, x = 1, y = 2, z = 1 },
			new Cube { type = 8, x = 0, y = 2, z = 0 },
			new Cube { type = 9, x = 2, y = 2, z = 0 },
			new Cube { type = 10, x = 0, y = 2, z = 2 },
			new Cube { type = 11, x = 2, y = 2, z = 2 }
		};

		/// <summary>
		/// One row of body cubes on four wheels, with a rail gun and a module on top.
		/// </summary>
		public readonly Cube[] botRobot =
		{
			new Cube { type = 2, x = 0, y = 0, z = 0 },
			new Cube { type = 2, x = 2, y = 0, z = 0 },
			new Cube { type = 2, x = 0, y = 0, z = 2 },
			new Cube { type = 2, x = 2, y = 0, z = 2 },
			new Cube { type = 1, x = 0, y = 1, z = 1 },
			new Cube { type = 1, x = 1, y = 1, z = 1 },
			new Cube { type = 1, x = 2, y = 1, z = 1 },
			new Cube { type = 7, x = 1, y = 2, z = 1 },
			new Cube { type = 12, x = 0, y = 2, z = 1 }
		};

		public int playerId = 1;

		/// <summary>
		/// The player (team 0) against one bot (team 1), or a remote player when the player queued
		/// against players, side by side ten units apart; each robot's
		/// tier is the lowest whose limit holds its cubes' weight, and player and machine ids count
		/// up from the player's. In the team-base mode the player's base stands 60 units behind the
		/// player and the bot's 200 units ahead, each at 1000 health.
		/// </summary>
		public Match StartMatch()
		{
			List<Robot> robots = new List<Robot>
			{
				NewRobot(playerId, StandInServer.Player.Name, true, false, 0f, playerRobot),
				NewRobot(playerId + 1, "rival", false, !StandInServer.Player.AgainstPlayers, 10f, botRobot)
			};
			TeamBase[] teamBases = new TeamBase[0];
			if (StandInServer.Player.TeamBaseMode)
				teamBases = new[]
				{
					new TeamBase { teamId = 0, machineId = playerId + 100, x = 0f, z = -60f, health = 1000 },
					new TeamBase { teamId = 1, machineId = playerId + 101, x = 10f, z = 200f, health = 1000 }
				};
			Tower tower = new Tower { towerId = 5, teamId = 1, x = 0f, z = 30f, cubes = new[] { new Cube { type = 1 }, new Cube { type = 1, y = 1 }, new Cube { type = 1, y = 2 } } };
			match = new Match { againstBots = !StandInServer.Player.AgainstPlayers, killLimit = 3, towers = new[] { tower }, cubeTypes = cubeTypes, tierLimits = tierLimits, robots = robots.ToArray(), teamBases = teamBases, host = "localhost", port = Port };
			health.Clear();
			foreach (Robot robot in match.robots)
				Restore(robot);
			network.RegisterHandler(BattleNetwork.DataMessage, OnMessage);
			network.Listen(Port);
			return match;
		}

		public void Stop()
		{
			network.Stop();
		}

		public const int Port = 7777;

		readonly NetworkServerSimple network = new NetworkServerSimple();
		readonly Dictionary<int, Dictionary<Byte3, int>> health = new Dictionary<int, Dictionary<Byte3, int>>();
		Match match;

		/// <summary>
		/// The lock-ons and damage reports the battle has sent.
		/// </summary>
		internal readonly List<ItemSnapshot> LockOns = new List<ItemSnapshot>();
		internal readonly List<DamageRequest> DamageReports = new List<DamageRequest>();

		/// <summary>
		/// The bonus requests by kind, what each asked for, and the players healed.
		/// </summary>
		internal readonly List<int> KillBonuses = new List<int>();
		internal readonly List<List<int>> AssistBonuses = new List<List<int>>();
		internal readonly List<Dictionary<int, Dictionary<uint, uint>>> DestroyedCubesBonuses = new List<Dictionary<int, Dictionary<uint, uint>>>();
		internal readonly List<Dictionary<int, Dictionary<uint, uint>>> ProtectTeamMateBonuses = new List<Dictionary<int, Dictionary<uint, uint>>>();
		internal readonly List<int> Heals = new List<int>();

		/// <summary>
		/// Each player's kills, the team that surrendered (-1 while none has), and the surrender
		/// vote running: its team, votes and seconds.
		/// </summary>
		public readonly Dictionary<int, int> Kills = new Dictionary<int, int>();
		public int SurrenderedTeam = -1;
		public int VoteSeconds = 30;
		public int VoteCooldown = 300;
		int votingTeam = -1;
		readonly List<bool> votes = new List<bool>();

		/// <summary>
		/// The cubes a robot has left.
		/// </summary>
		public int CubesLeft(int machineId)
		{
			return health[machineId].Count;
		}

		void OnMessage(NetworkMessage message)
		{
			NetworkEvent networkEvent = (NetworkEvent)message.bytes[0];
			byte[] payload = new byte[message.bytes.Length - 1];
			System.Array.Copy(message.bytes, 1, payload, 0, payload.Length);
			switch (networkEvent)
			{
				case NetworkEvent.FireWeapon:
					List<BytePairPayload> destroyed = Fire(new ItemDropState(payload));
					Send(networkEvent, payload);
					foreach (BytePairPayload target in destroyed)
						Send(NetworkEvent.DestroyTarget, target.Serialize());
					break;
				case NetworkEvent.LockOnNotification:
					LockOns.Add(new ItemSnapshot(payload));
					Send(networkEvent, payload);
					break;
				case NetworkEvent.DamageRequest:
					DamageReports.Add(new DamageRequest(payload));
					break;
				case NetworkEvent.KillBonusRequest:
					KillBonuses.Add(new KillBonusPayload(payload).PlayerId);
					break;
				case NetworkEvent.AssistBonusRequest:
					AssistBonuses.Add(new OpAssistBonus(payload).Players);
					break;
				case NetworkEvent.DestroyCubesBonusRequest:
					DestroyedCubesBonuses.Add(new StatPayload(payload).GetCubeCountsByPlayer());
					Send(NetworkEvent.DestroyCubesBonus, payload);
					break;
				case NetworkEvent.ProtectTeamMateBonusRequest:
					ProtectTeamMateBonuses.Add(new StatPayload(payload).GetCubeCountsByPlayer());
					break;
				case NetworkEvent.HealSelf:
					Heal(new HealSelfPayload(payload).PlayerId);
					break;
				case NetworkEvent.RespawnRequest:
					Respawn(new BytePairPayload(payload).targetSector);
					break;
				case NetworkEvent.SurrenderVote:
					Vote(match.robots[0].teamId, new IdTimeMessage(payload).GetId() == 1);
					break;
				case NetworkEvent.CaptureTower:
					Capture(new TowerRequest(payload));
					break;
			}
		}

		/// <summary>
		/// The player's robot gets back the full health of the cubes it still has.
		/// </summary>
		void Heal(int playerId)
		{
			Robot robot = System.Array.Find(match.robots, candidate => candidate.playerId == playerId);
			Dictionary<Byte3, int> cells = health[robot.machineId];
			foreach (Cube cube in robot.cubes)
			{
				Byte3 cell = new Byte3(cube.x, cube.y, cube.z);
				if (cells.ContainsKey(cell))
					cells[cell] = Type(cube.type).health;
			}
			Heals.Add(playerId);
		}

		/// <summary>
		/// Each cube of the robot is back on its cell at its type's full health.
		/// </summary>
		void Restore(Robot robot)
		{
			Dictionary<Byte3, int> cells = health[robot.machineId] = new Dictionary<Byte3, int>();
			foreach (Cube cube in robot.cubes)
				cells[new Byte3(cube.x, cube.y, cube.z)] = Type(cube.type).health;
		}

		/// <summary>
		/// The player comes back where its robot started, with all its cubes and its kills as its
		/// score.
		/// </summary>
		void Respawn(int playerId)
		{
			Robot robot = System.Array.Find(match.robots, candidate => candidate.playerId == playerId);
			Restore(robot);
			int kills;
			Kills.TryGetValue(playerId, out kills);
			SpawnPlacementMessage placement = new SpawnPlacementMessage(new Dictionary<uint, int>(), robot.teamId, robot.machineId, new Vector3(robot.x, 0.5f, robot.z), Quaternion.identity, "player" + playerId, kills);
			Send(NetworkEvent.SpawnPlacement, placement.Serialize());
		}

		/// <summary>
		/// A team member opens a vote; the team's own vote is needed from each of its players. The
		/// vote passes when more than half of them vote yes and fails when that can no longer
		/// happen, or when its time runs out (see CloseVote).
		/// </summary>
		public void StartSurrenderVote(int teamId, int initiatorId)
		{
			votingTeam = teamId;
			votes.Clear();
			Send(NetworkEvent.SurrenderVoteState, new SurrenderVoteState(SurrenderVoteState.Opened, initiatorId, VoteSeconds, false, new List<bool>()).Serialize());
		}

		void Vote(int teamId, bool yes)
		{
			if (votingTeam != teamId)
			{
				StartSurrenderVote(teamId, match.robots[0].playerId);
			}
			votes.Add(yes);
			Send(NetworkEvent.SurrenderVoteState, new SurrenderVoteState(SurrenderVoteState.VotesCast, -1, 0, false, new List<bool>(votes)).Serialize());
			int members = System.Array.FindAll(match.robots, robot => robot.teamId == teamId).Length;
			int yesVotes = votes.FindAll(vote => vote).Count;
			if (yesVotes * 2 > members)
				CloseVote(true);
			else if ((members - votes.Count + yesVotes) * 2 <= members)
				CloseVote(false);
		}

		/// <summary>
		/// A vote that passes ends the match: each player of the team is out.
		/// </summary>
		public void CloseVote(bool passed)
		{
			if (passed)
			{
				SurrenderedTeam = votingTeam;
				foreach (Robot robot in match.robots)
					if (robot.teamId == votingTeam)
						Send(NetworkEvent.ScoreChanged, new ScoreChangedPayload(robot.playerId, 0).Serialize());
			}
			votingTeam = -1;
			Send(NetworkEvent.SurrenderVoteState, new SurrenderVoteState(SurrenderVoteState.Ended, -1, VoteCooldown, passed, new List<bool>(votes)).Serialize());
		}

		/// <summary>
		/// The tower goes to the capturing team, which scores an item for it.
		/// </summary>
		void Capture(TowerRequest capture)
		{
			System.Array.Find(match.towers, tower => tower.towerId == capture.GetTowerId()).teamId = capture.GetTeamId();
			Send(NetworkEvent.TowerCaptured, capture.Serialize());
			Send(NetworkEvent.TeamItem, new ItemDependency(capture.GetTeamId()).Serialize());
		}

		/// <summary>
		/// Each hit takes its size off the health of the cube at its cell on the robot it names; a
		/// cube at no health is gone. A hit on a hard point is reported to everyone, on the hard
		/// point's top face, and so is each hit of an AI's shot. A robot left without cubes scores
		/// its destroyer a kill and is reported destroyed once the shot has been relayed.
		/// </summary>
		List<BytePairPayload> Fire(ItemDropState shot)
		{
			List<BytePairPayload> destroyed = new List<BytePairPayload>();
			Robot shooter = System.Array.Find(match.robots, candidate => candidate.playerId == shot.Slot);
			foreach (ChunkInfo hit in shot.Entries)
			{
				Dictionary<Byte3, int> cells;
				int left;
				if (!health.TryGetValue(hit.Id, out cells) || !cells.TryGetValue(hit.Position, out left))
					continue;
				left -= hit.Size;
				if (left > 0)
					cells[hit.Position] = left;
				else
					cells.Remove(hit.Position);
				Robot robot = System.Array.Find(match.robots, candidate => candidate.machineId == hit.Id);
				Cube cube = System.Array.Find(robot.cubes, candidate => candidate.x == hit.Position.x && candidate.y == hit.Position.y && candidate.z == hit.Position.z);
				if (Type(cube.type).hardPoint)
				{
					Transform machine = robot.body;
					Vector3 top = machine.position + machine.rotation * new Vector3(hit.Position.x, 0.5f + hit.Position.y, hit.Position.z);
					Send(NetworkEvent.HardPointImpacted, new OnHardPointImpactedCommand(robot.playerId, hit.Position, robot.machineId, top, machine.up).Serialize());
				}
				if (shooter != null && shooter.isAi)
					Send(NetworkEvent.AiProjectile, new AiProjectilePayload(shooter.playerId, robot.playerId).Serialize());
				if (cells.Count == 0 && left <= 0 && shooter != null)
				{
					int kills;
					Kills.TryGetValue(shooter.playerId, out kills);
					Kills[shooter.playerId] = kills + 1;
					destroyed.Add(new BytePairPayload(robot.playerId, shooter.playerId));
				}
			}
			return destroyed;
		}

		void Send(NetworkEvent networkEvent, byte[] payload)
		{
			byte[] message = new byte[payload.Length + 1];
			message[0] = (byte)networkEvent;
			System.Array.Copy(payload, 0, message, 1, payload.Length);
			foreach (NetworkConnection connection in network.connections)
				connection.SendBytes(message, message.Length, 0);
		}

		static CubeType Type(uint id)
		{
			return System.Array.Find(cubeTypes, type => type.id == id);
		}

		Robot NewRobot(int id, string name, bool isLocal, bool isAi, float x, Cube[] cubes)
		{
			return new Robot { playerId = id, machineId = id, teamId = isLocal ? 0 : 1, name = name, isLocal = isLocal, isAi = isAi, tier = Tier(System.Array.ConvertAll(cubes, cube => cube.type)), x = x, z = 0f, cubes = cubes };
		}

		/// <summary>
		/// The tier of a robot of these cube types: the first whose limit its weight keeps to, else
		/// the last.
		/// </summary>
		public static uint Tier(IEnumerable<uint> types)
		{
			uint weight = 0;
			foreach (uint type in types)
				weight += Type(type).weight;
			uint tier = 0;
			while (tier < tierLimits.Length - 1 && tierLimits[tier] < weight)
				tier++;
			return tier;
		}
	}

	public sealed partial class PlayerRecord
	{
		/// <summary>
		/// The player queues for matches with a base for each team.
		/// </summary>
		public bool TeamBaseMode;

		/// <summary>
		/// The player queues for matches against other players instead of bots.
		/// </summary>
		public bool AgainstPlayers;
	}
}
