/*
 * Carries a player's spawn placement, team, machine, name and score as bytes. Serialize writes the
 * fields in a fixed order and packs position and rotation with FloatQuantizer into three values
 * each. Deserialize reads them back in the same order with the same ranges, so the two methods
 * must always change together. Lookup is not part of the byte form.
 */
using System.Collections.Generic;
using System.IO;
using UnityEngine;

internal sealed class SpawnPlacementMessage : BinarySerializable
{
	public int TeamIndex;
	public int MachineIndex;
	public Vector3 Position;
	public Quaternion Rotation;
	public string PlayerName;
	public int Score;
	/// <summary>
	/// Only the second constructor replaces Lookup, so a deserialized message keeps the empty
	/// dictionary created here.
	/// </summary>
	public Dictionary<uint, int> Lookup = new Dictionary<uint, int>();

	public SpawnPlacementMessage(byte[] serializedBuffer) : base(serializedBuffer)
	{
	}

	public SpawnPlacementMessage(Dictionary<uint, int> lookup, int teamIndex, int machineIndex, Vector3 position, Quaternion rotation, string playerName, int score)
	{
		Lookup = lookup;
		TeamIndex = teamIndex;
		MachineIndex = machineIndex;
		PlayerName = playerName;
		Score = score;
		Position = position;
		Rotation = rotation;
	}

	public override byte[] Serialize()
	{
		using (MemoryStream stream = new MemoryStream())
		{
			using (BinaryWriter writer = new BinaryWriter(stream))
			{
				// The team and machine indices are cut to one byte, so values above 255 wrap. For
				// example, 257 is read back as 1.
				writer.Write((byte)TeamIndex);
				writer.Write((byte)MachineIndex);
				// BinaryWriter prefixes the string with its length, which ReadString uses when
				// reading it back.
				writer.Write(PlayerName);
				writer.Write(Score);

				// Position is packed with the SpawnPosition range and rotation with SpawnRotation.
				// Deserialize must decompress with the same ranges.
				FloatQuantizer.PackedVector position = FloatQuantizer.CompressVector(Position, FloatQuantizer.QuantizationRange.SpawnPosition);
				writer.Write(position.X);
				writer.Write(position.Y);
				writer.Write(position.Z);

				FloatQuantizer.PackedRotation rotation = FloatQuantizer.CompressRotation(Rotation, FloatQuantizer.QuantizationRange.SpawnRotation);
				writer.Write(rotation.X);
				writer.Write(rotation.Y);
				writer.Write(rotation.Z);

				return stream.ToArray();
			}
		}
	}

	public override void Deserialize(byte[] buffer)
	{
		using (MemoryStream stream = new MemoryStream(buffer))
		{
			using (BinaryReader reader = new BinaryReader(stream))
			{
				// Reads mirror Serialize exactly: byte, byte, string, int, then three shorts for
				// position and three for rotation.
				TeamIndex = reader.ReadByte();
				MachineIndex = reader.ReadByte();
				PlayerName = reader.ReadString();
				Score = reader.ReadInt32();

				FloatQuantizer.PackedVector position = new FloatQuantizer.PackedVector();
				position.X = reader.ReadInt16();
				position.Y = reader.ReadInt16();
				position.Z = reader.ReadInt16();
				Position = FloatQuantizer.DecompressVector(position, FloatQuantizer.QuantizationRange.SpawnPosition);

				FloatQuantizer.PackedRotation rotation = new FloatQuantizer.PackedRotation();
				rotation.X = reader.ReadInt16();
				rotation.Y = reader.ReadInt16();
				rotation.Z = reader.ReadInt16();
				Rotation = FloatQuantizer.DecompressRotation(rotation, FloatQuantizer.QuantizationRange.SpawnRotation);
			}
		}
	}
}
