// Stand-in for the game's battle server: it holds the cube types, the cube limit tiers, the local player's robot and a bot robot, and starts a match of the player against the bot.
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
			public bool isLocal;
			public bool isAi;
			public uint tier;
			public float x;
			public float z;
			public Cube[] cubes;
		}

		public sealed class Match
		{
			public bool againstBots;
			public CubeType[] cubeTypes;
			public uint[] tierLimits;
			public Robot[] robots;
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
		/// The player against one bot, side by side ten units apart; each robot's tier is the
		/// lowest whose limit holds its cubes' weight, and player and machine ids count up from the
		/// player's.
		/// </summary>
		public Match StartMatch()
		{
			List<Robot> robots = new List<Robot>
			{
				NewRobot(playerId, true, false, 0f, playerRobot),
				NewRobot(playerId + 1, false, true, 10f, botRobot)
			};
			return new Match { againstBots = true, cubeTypes = cubeTypes, tierLimits = tierLimits, robots = robots.ToArray() };
		}

		Robot NewRobot(int id, bool isLocal, bool isAi, float x, Cube[] cubes)
		{
			uint weight = 0;
			foreach (Cube cube in cubes)
				weight += System.Array.Find(cubeTypes, type => type.id == cube.type).weight;
			uint tier = 0;
			while (tier < tierLimits.Length - 1 && tierLimits[tier] < weight)
				tier++;
			return new Robot { playerId = id, machineId = id, teamId = isLocal ? 0 : 1, isLocal = isLocal, isAi = isAi, tier = tier, x = x, z = 0f, cubes = cubes };
		}
	}
}
