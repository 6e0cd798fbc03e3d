// Stand-in for the game's servers' inventory: the web services hold the player's cubes by type and the player's transaction setting; the lobby answers a garage robot's statistics from its cubes.
using System;
using System.Collections.Generic;
using System.IO;

namespace Servers
{
	public sealed partial class PlayerRecord
	{
		public Dictionary<uint, uint> Inventory = new Dictionary<uint, uint> { { 1, 250 }, { 2, 12 }, { 3, 4 } };
		/// <summary>
		/// The transaction setting: whether it is enabled, and whether it is active for the player.
		/// </summary>
		public bool[] Transactions = { true, true };
	}

	public sealed partial class WebServicesServer
	{
		bool AnswerInventory(byte operationCode, Dictionary<byte, object> parameters, Dictionary<byte, object> answer)
		{
			switch (operationCode)
			{
				case 16:
					answer[1] = player.Transactions[0];
					answer[2] = player.Transactions[1];
					return true;
				case 17:
					answer[1] = new Dictionary<uint, uint>(player.Inventory);
					return true;
			}
			return false;
		}
	}

	public sealed partial class LobbyServer
	{
		/// <summary>
		/// The movement part or weapon each cube type is, by type number; the other types are body
		/// cubes.
		/// </summary>
		static readonly Dictionary<uint, string> movementParts = new Dictionary<uint, string> { { 2, "Wheel" }, { 3, "Wing" }, { 4, "Hover" }, { 5, "InsectLeg" }, { 6, "MechLeg" } };
		static readonly Dictionary<uint, string> weapons = new Dictionary<uint, string> { { 7, "RailGun" } };

		/// <summary>
		/// A robot's statistics: its cube count, and the kinds of movement part and of weapon among
		/// its cubes, each once, in the order first found. An unknown robot is refused.
		/// </summary>
		bool AnswerRobotStats(byte operationCode, Dictionary<byte, object> parameters, Dictionary<byte, object> answer)
		{
			if (operationCode != 48)
				return false;
			uint robot = (uint)parameters[1];
			PlayerRecord.RobotSlot slot = player.Garage.Find(held => held.RobotId == robot);
			if (slot == null)
				throw new KeyNotFoundException();
			List<uint> types = PlayerRecord.CubeTypes(slot.Cubes);
			List<string> movement = new List<string>();
			List<string> carried = new List<string>();
			foreach (uint type in types)
			{
				string part;
				if (movementParts.TryGetValue(type, out part) && !movement.Contains(part))
					movement.Add(part);
				if (weapons.TryGetValue(type, out part) && !carried.Contains(part))
					carried.Add(part);
			}
			answer[1] = (uint)types.Count;
			answer[2] = movement.ToArray();
			answer[3] = carried.ToArray();
			return true;
		}
	}
}
