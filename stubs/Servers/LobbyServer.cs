// Stand-in for the game's lobby server: answers the lobby operations from the player's record (flags, profile, stats, tables, rooms, practice matches) and raises the lobby's events.
using System;
using System.Collections.Generic;
using ExitGames.Client.Photon;

namespace Servers
{
	public sealed partial class LobbyServer : StandInServer
	{
		public const short RoomNotFound = 4;
		public const byte ErrorInQueueEvent = 1;

		readonly PlayerRecord player;

		public LobbyServer(PlayerRecord player)
		{
			this.player = player;
		}

		protected override bool Answer(byte operationCode, Dictionary<byte, object> parameters, Dictionary<byte, object> answer)
		{
			switch (operationCode)
			{
				case 13:
					answer[20] = (string[])player.Strings.Clone();
					return true;
				case 14:
					answer[10] = player.Flags[0];
					answer[11] = player.Flags[1];
					answer[12] = player.Flags[2];
					return true;
				case 20:
					answer[20] = player.ProfileFlag;
					answer[19] = player.ProfileText;
					return true;
				case 44:
					player.SyncedCount = (int)parameters[48];
					return true;
				case 47:
					answer[1] = WeaponTable();
					return true;
				case 58:
					answer[66] = new Hashtable { { "462354441", player.MatchState[0] }, { "462354460", player.MatchState[1] }, { "462354448", player.MatchStarted }, { "462354490", player.MatchState[2] } };
					return true;
				case 71:
					player.SessionLogs++;
					return true;
				case 74:
					player.CrateCategories.Add((string)parameters[86]);
					return true;
				case 79:
					answer[1] = RarityTable();
					return true;
				case 60:
					answer[1] = player.MatchPlayers.ToArray();
					answer[2] = player.MatchRobots.ToArray();
					return true;
				case 61:
					player.MatchPreview = new Dictionary<string, int>((Dictionary<string, int>)parameters[1]);
					return true;
				case 62:
					player.TrainingMatches.Add((string)parameters[2]);
					return true;
				case 88:
					answer[96] = new Hashtable { { "462357040", player.Points[0] }, { "462357057", player.Points[1] } };
					return true;
				case 113:
					answer[1] = ProfileTable();
					return true;
				case 121:
					player.Flags = new[] { (bool)parameters[141], (bool)parameters[140], (bool)parameters[142] };
					return true;
				case 128:
					uint robot = (uint)(int)parameters[148];
					if (!player.TutorialRobots.Contains(robot))
						throw new KeyNotFoundException();
					answer[48] = (int)robot;
					return true;
			}
			return AnswerGarage(operationCode, parameters, answer);
		}

		/// <summary>
		/// Joining a room the lobby holds answers the room; an unknown room is an error, and the
		/// lobby raises its queue error to the player.
		/// </summary>
		protected override short AnswerWithCode(byte operationCode, Dictionary<byte, object> parameters, Dictionary<byte, object> answer)
		{
			if (operationCode != 1)
				return base.AnswerWithCode(operationCode, parameters, answer);
			string room = (string)parameters[3];
			int players;
			if (player.Rooms.TryGetValue(room, out players))
			{
				player.Rooms[room] = players + 1;
				answer[17] = new Hashtable { { "name", room }, { "players", players + 1 } };
				return Ok;
			}
			RaiseEvent(ErrorInQueueEvent, new Dictionary<byte, object> { { 21, RoomNotFound }, { 22, room } });
			return RoomNotFound;
		}

		Hashtable[] WeaponTable()
		{
			List<Hashtable> weapons = new List<Hashtable>();
			foreach (KeyValuePair<int, float> weapon in player.WeaponDamage)
			{
				Hashtable record = new Hashtable { { "462352875", weapon.Key }, { "462352716", (double)weapon.Value } };
				int magazine;
				if (player.WeaponMagazines.TryGetValue(weapon.Key, out magazine))
					record["462354026"] = (double)magazine;
				weapons.Add(record);
			}
			return weapons.ToArray();
		}

		Dictionary<string, Hashtable> RarityTable()
		{
			Dictionary<string, Hashtable> table = new Dictionary<string, Hashtable>();
			foreach (KeyValuePair<uint, string> cube in player.CubeRarities)
			{
				int forgeCost;
				player.ForgeCosts.TryGetValue(cube.Key, out forgeCost);
				table[cube.Key.ToString("X")] = new Hashtable { { "462354849", cube.Value }, { "462354721", 1u }, { "462354741", 3u }, { "462354759", forgeCost }, { "462354805", player.CrateCubes.Contains(cube.Key) }, { "462354567", cube.Key.ToString() } };
			}
			return table;
		}

		Dictionary<string, Hashtable> ProfileTable()
		{
			string[] names = { "firstRange", "secondRange", "thirdRange" };
			Dictionary<string, Hashtable> table = new Dictionary<string, Hashtable>();
			for (int i = 0; i < names.Length; i++)
				table[names[i]] = new Hashtable { { "min", player.Ranges[i][0] }, { "max", player.Ranges[i][1] } };
			table["stats"] = new Hashtable { { "values", player.ProfileValues }, { "count", (long)player.ProfileValues.Count }, { "min", 0f }, { "max", 100f } };
			return table;
		}
	}
}
