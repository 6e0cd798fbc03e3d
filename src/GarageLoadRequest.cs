using System;
using System.Collections.Generic;
using ExitGames.Client.Photon;

/// <summary>
/// Loads the player's garage from the lobby: each slot's robot and the upload in progress.
/// </summary>
internal sealed class GarageLoadRequest : LobbyServiceRequest<GarageLoadRequest.Garage>
{
	internal sealed class Slot
	{
		public uint slot;
		public uint robotId;
		public string name;
		public byte[] cubes;
		public uint xmlHash;
		public uint version;
		public uint thumbnailHash;
	}

	internal sealed class Garage
	{
		public readonly List<Slot> slots = new List<Slot>();
		public uint activeUploadId;
	}

	public GarageLoadRequest() : base(string.Empty, string.Empty, 0)
	{
	}

	protected override byte GetOperationCode()
	{
		return 40;
	}

	protected override Garage ParseResponse(OperationResponse response)
	{
		// Parameter 2 holds the active upload id and parameter 1 the slot array. A missing key
		// throws, and Convert.ToUInt32 throws OverflowException on negative values.
		Garage garage = new Garage { activeUploadId = Convert.ToUInt32(response.Parameters[2]) };
		// Slots keep the server's order, and every key read below must be present in each
		// hashtable.
		foreach (Hashtable slot in (Hashtable[])response.Parameters[1])
		{
			garage.slots.Add(new Slot
			{
				slot = Convert.ToUInt32(slot["slot"]),
				robotId = Convert.ToUInt32(slot["robot"]),
				name = (string)slot["name"],
				cubes = (byte[])slot["cubes"],
				xmlHash = Convert.ToUInt32(slot["hash"]),
				version = Convert.ToUInt32(slot["version"]),
				thumbnailHash = Convert.ToUInt32(slot["thumbnail"])
			});
		}
		return garage;
	}
}
