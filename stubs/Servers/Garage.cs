// Stand-in for the game's servers' garage and shop: the lobby holds the player's robots in their garage slots (load, sell, upload, thumbnail revisions) and answers the tier limits and the player's tier; the web services hold the shop submissions, the balance, premium, level-ups, the league and the stored thumbnails.
using System;
using System.Collections.Generic;
using System.IO;
using ExitGames.Client.Photon;

namespace Servers
{
	public sealed partial class PlayerRecord
	{
		/// <summary>
		/// A garage slot's robot: its cubes as the client serializes them (a count, then each
		/// cube's cell bytes and type number), their hash, the slot's version (one more each upload),
		/// and the thumbnail's revision and the robot hash it shows.
		/// </summary>
		public sealed class RobotSlot
		{
			public uint Slot;
			public uint RobotId;
			public string Name;
			public byte[] Cubes;
			public byte[] Colours = new byte[4];
			public int[] Controls = new int[0];
			public uint Version = 1;
			public uint ThumbnailRevision = 1;
			public uint ThumbnailHash;

			public uint Hash
			{
				get
				{
					uint hash = 2166136261;
					foreach (byte value in Cubes)
						hash = (hash ^ value) * 16777619;
					return hash;
				}
			}
		}

		/// <summary>
		/// Cubes as (x, y, z, type) quadruples, serialized.
		/// </summary>
		public static byte[] CubeBytes(params uint[] cubes)
		{
			MemoryStream stream = new MemoryStream();
			BinaryWriter writer = new BinaryWriter(stream);
			writer.Write(cubes.Length / 4);
			for (int i = 0; i < cubes.Length; i += 4)
			{
				writer.Write((byte)cubes[i]);
				writer.Write((byte)cubes[i + 1]);
				writer.Write((byte)cubes[i + 2]);
				writer.Write(cubes[i + 3]);
			}
			return stream.ToArray();
		}

		/// <summary>
		/// The type numbers of serialized cubes, in order.
		/// </summary>
		public static List<uint> CubeTypes(byte[] cubes)
		{
			BinaryReader reader = new BinaryReader(new MemoryStream(cubes));
			List<uint> types = new List<uint>();
			int count = reader.ReadInt32();
			while (types.Count < count)
			{
				reader.ReadBytes(3);
				types.Add(reader.ReadUInt32());
			}
			return types;
		}

		public List<RobotSlot> Garage = new List<RobotSlot>
		{
			NewSlot(0, 21, "Rover", CubeBytes(0, 0, 0, 1, 1, 0, 0, 1, 2, 0, 0, 2)),
			NewSlot(1, 22, "Hopper", CubeBytes(0, 0, 0, 2))
		};
		public uint ActiveUploadId;
		public Dictionary<uint, int> ForgeCosts = new Dictionary<uint, int> { { 1, 100 }, { 2, 800 } };
		public HashSet<uint> CrateCubes = new HashSet<uint> { 1, 2 };
		public long Balance;
		public float UploadFeeRatio = 0.1f;
		public float CostMarkup = 0.15f;
		public float EarningsRatio = 0.5f;
		public List<int> Submissions = new List<int>();
		public int MaxSubmissions = 3;
		public float PremiumBonus = 20f;
		public long PremiumSeconds;
		/// <summary>
		/// A level-up the player has not seen: the level reached, the CPU it unlocks, the level
		/// before; null when there is none.
		/// </summary>
		public uint[] LevelUp;
		public uint League = 2;
		public uint Stars = 3;
		public bool LeaguePlayed = true;
		public Dictionary<string, int[]> Thumbnails = new Dictionary<string, int[]>();

		static RobotSlot NewSlot(uint slot, uint robot, string name, byte[] cubes)
		{
			RobotSlot robotSlot = new RobotSlot { Slot = slot, RobotId = robot, Name = name, Cubes = cubes };
			robotSlot.ThumbnailHash = robotSlot.Hash;
			return robotSlot;
		}
	}

	public sealed partial class LobbyServer
	{
		/// <summary>
		/// Selling the last robot and a thumbnail for a version the slot has moved past are refused.
		/// The cube limit tiers are the battle server's, and the player's tier is that of the robot
		/// in the first slot.
		/// </summary>
		bool AnswerGarage(byte operationCode, Dictionary<byte, object> parameters, Dictionary<byte, object> answer)
		{
			switch (operationCode)
			{
				case 40:
					List<Hashtable> slots = new List<Hashtable>();
					foreach (PlayerRecord.RobotSlot slot in player.Garage)
						slots.Add(new Hashtable { { "slot", slot.Slot }, { "robot", slot.RobotId }, { "name", slot.Name }, { "cubes", slot.Cubes }, { "hash", slot.Hash }, { "version", slot.Version }, { "thumbnail", slot.ThumbnailHash } });
					answer[1] = slots.ToArray();
					answer[2] = player.ActiveUploadId;
					return true;
				case 41:
					PlayerRecord.RobotSlot uploaded = FindSlot((uint)(int)parameters[45]);
					uploaded.Name = (string)parameters[54];
					uploaded.Cubes = (byte[])parameters[46];
					uploaded.Colours = (byte[])parameters[33];
					uploaded.Controls = (int[])parameters[52];
					uploaded.Version++;
					answer[47] = (int)uploaded.RobotId;
					return true;
				case 42:
					uint robot = (uint)parameters[1];
					PlayerRecord.RobotSlot sold = player.Garage.Find(slot => slot.RobotId == robot);
					if (sold == null || player.Garage.Count == 1)
						throw new InvalidOperationException();
					player.Garage.Remove(sold);
					player.RobotCount = player.Garage.Count;
					answer[1] = robot;
					return true;
				case 43:
					PlayerRecord.RobotSlot updated = FindSlot((uint)parameters[1]);
					if ((uint)parameters[2] != updated.Version)
						throw new InvalidOperationException();
					answer[1] = ++updated.ThumbnailRevision;
					return true;
				case 45:
					PlayerRecord.RobotSlot saved = FindSlot((uint)parameters[1]);
					if ((uint)parameters[3] == saved.ThumbnailRevision)
						saved.ThumbnailHash = (uint)parameters[2];
					return true;
				case 49:
					answer[1] = (uint[])BattleServer.tierLimits.Clone();
					answer[2] = BattleServer.Tier(PlayerRecord.CubeTypes(player.Garage[0].Cubes));
					return true;
			}
			return AnswerRobotStats(operationCode, parameters, answer);
		}

		PlayerRecord.RobotSlot FindSlot(uint slot)
		{
			PlayerRecord.RobotSlot found = player.Garage.Find(held => held.Slot == slot);
			if (found == null)
				throw new KeyNotFoundException();
			return found;
		}
	}

	public sealed partial class WebServicesServer
	{
		public const byte SubmissionRemovedEvent = 1;

		/// <summary>
		/// The shop takes a robot out (a moderator's or the player's doing, off the client).
		/// </summary>
		public void RemoveSubmission(int robotId)
		{
			if (player.Submissions.Remove(robotId))
				RaiseEvent(SubmissionRemovedEvent, new Dictionary<byte, object> { { 1, robotId } });
		}

		/// <summary>
		/// An upload over the quota is refused; one with a robot already in the shop or a fee over the
		/// balance too, and an accepted one is charged its fee. Premium is what is left of it; a
		/// level-up is answered once.
		/// </summary>
		bool AnswerShop(byte operationCode, Dictionary<byte, object> parameters, Dictionary<byte, object> answer)
		{
			switch (operationCode)
			{
				case 6:
					answer[1] = player.UploadFeeRatio;
					answer[2] = player.CostMarkup;
					answer[3] = player.EarningsRatio;
					return true;
				case 7:
					answer[1] = (uint)player.Submissions.Count;
					answer[2] = (uint)player.MaxSubmissions;
					return true;
				case 8:
					int robot = (int)parameters[1];
					uint fee = UploadFee(player.Garage.Find(slot => slot.RobotId == robot));
					bool accepted = player.Submissions.Count < player.MaxSubmissions && !player.Submissions.Contains(robot) && fee <= player.Balance;
					if (accepted)
					{
						player.Submissions.Add(robot);
						player.Balance -= fee;
					}
					answer[1] = accepted;
					return true;
				case 9:
					answer[1] = player.Balance;
					return true;
				case 10:
					answer[1] = player.PremiumBonus;
					return true;
				case 11:
					answer[1] = player.PremiumSeconds;
					return true;
				case 12:
					uint[] levelUp = player.LevelUp ?? new uint[3];
					answer[1] = player.LevelUp != null;
					answer[2] = levelUp[0];
					answer[3] = levelUp[1];
					answer[4] = levelUp[2];
					player.LevelUp = null;
					return true;
				case 13:
					answer[1] = player.League;
					answer[2] = player.Stars;
					answer[3] = player.LeaguePlayed;
					return true;
				case 14:
					player.Thumbnails[(string)parameters[1]] = new[] { (int)parameters[3], (int)parameters[4] };
					return true;
				case 15:
					int[] size = player.Thumbnails[(string)parameters[1]];
					answer[1] = size[0];
					answer[2] = size[1];
					return true;
			}
			return AnswerInventory(operationCode, parameters, answer);
		}

		/// <summary>
		/// The fee priced for a robot: its cubes' forge costs, marked up, times the fee ratio, each
		/// step rounded up.
		/// </summary>
		uint UploadFee(PlayerRecord.RobotSlot slot)
		{
			uint cost = 0;
			foreach (uint type in PlayerRecord.CubeTypes(slot.Cubes))
				cost += (uint)player.ForgeCosts.GetValueOrDefault(type);
			cost += (uint)Math.Ceiling(cost * player.CostMarkup);
			return (uint)Math.Ceiling(cost * player.UploadFeeRatio);
		}
	}
}
