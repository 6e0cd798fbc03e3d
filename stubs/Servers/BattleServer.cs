// Stand-in for the game's battle server: it holds the cube types, the cube limit tiers, the local player's robot and a bot robot, and starts a match of the player against the bot, with a base for each team when the player queued for that mode.
using System.Collections.Generic;

namespace Servers
{
	public sealed class BattleServer
	{
		public sealed class CubeType
		{
			public uint id;
			public string prefab;
			public uint weight;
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

		public sealed class Match
		{
			public bool againstBots;
			public CubeType[] cubeTypes;
			public uint[] tierLimits;
			public Robot[] robots;
			public TeamBase[] teamBases;
		}

		public readonly CubeType[] cubeTypes =
		{
			new CubeType { id = 1, prefab = "Cube", weight = 1 },
			new CubeType { id = 2, prefab = "Wheel", weight = 3 },
			new CubeType { id = 3, prefab = "Wing", weight = 2 },
			new CubeType { id = 4, prefab = "HoverBlade", weight = 2 },
			new CubeType { id = 5, prefab = "InsectLeg", weight = 2 },
			new CubeType { id = 6, prefab = "MechLeg", weight = 4 }
		};

		public readonly uint[] tierLimits = { 20, 60, 200 };

		/// <summary>
		/// Two rows of body cubes on four wheels, with a wing, a hover blade, an insect leg and a
		/// mech leg on top.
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
			new Cube { type = 6, x = 1, y = 2, z = 2 }
		};

		/// <summary>
		/// One row of body cubes on four wheels.
		/// </summary>
		public readonly Cube[] botRobot =
		{
			new Cube { type = 2, x = 0, y = 0, z = 0 },
			new Cube { type = 2, x = 2, y = 0, z = 0 },
			new Cube { type = 2, x = 0, y = 0, z = 2 },
			new Cube { type = 2, x = 2, y = 0, z = 2 },
			new Cube { type = 1, x = 0, y = 1, z = 1 },
			new Cube { type = 1, x = 1, y = 1, z = 1 },
			new Cube { type = 1, x = 2, y = 1, z = 1 }
		};

		public int playerId = 1;

		/// <summary>
		/// The player (team 0) against one bot (team 1), side by side ten units apart; each robot's
		/// tier is the lowest whose limit holds its cubes' weight, and player and machine ids count
		/// up from the player's. In the team-base mode the player's base stands 60 units behind the
		/// player and the bot's 200 units ahead, each at 1000 health.
		/// </summary>
		public Match StartMatch()
		{
			List<Robot> robots = new List<Robot>
			{
				NewRobot(playerId, StandInServer.Player.Name, true, false, 0f, playerRobot),
				NewRobot(playerId + 1, "rival", false, true, 10f, botRobot)
			};
			TeamBase[] teamBases = new TeamBase[0];
			if (StandInServer.Player.TeamBaseMode)
				teamBases = new[]
				{
					new TeamBase { teamId = 0, machineId = playerId + 100, x = 0f, z = -60f, health = 1000 },
					new TeamBase { teamId = 1, machineId = playerId + 101, x = 10f, z = 200f, health = 1000 }
				};
			return new Match { againstBots = true, cubeTypes = cubeTypes, tierLimits = tierLimits, robots = robots.ToArray(), teamBases = teamBases };
		}

		Robot NewRobot(int id, string name, bool isLocal, bool isAi, float x, Cube[] cubes)
		{
			uint weight = 0;
			foreach (Cube cube in cubes)
				weight += System.Array.Find(cubeTypes, type => type.id == cube.type).weight;
			uint tier = 0;
			while (tier < tierLimits.Length - 1 && tierLimits[tier] < weight)
				tier++;
			return new Robot { playerId = id, machineId = id, teamId = isLocal ? 0 : 1, name = name, isLocal = isLocal, isAi = isAi, tier = tier, x = x, z = 0f, cubes = cubes };
		}
	}

	public sealed partial class PlayerRecord
	{
		/// <summary>
		/// The player queues for matches with a base for each team.
		/// </summary>
		public bool TeamBaseMode;
	}
}
