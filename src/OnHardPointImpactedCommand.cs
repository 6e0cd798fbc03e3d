using System.IO;
using UnityEngine;

/// <summary>
/// A shot that hit a hard point, as the battle server reports it: the player whose machine was
/// hit, the cell of the hard point, the machine it sits on, and the hit point and normal.
/// </summary>
internal sealed class OnHardPointImpactedCommand : BinarySerializable
{
	public int _destination;
	public Byte3 _id;
	public int _shooterId;
	public Vector3 _hitPoint;
	public Vector3 _hitNormal;

	public OnHardPointImpactedCommand(int destination, Byte3 cell, int machineId, Vector3 hitPoint, Vector3 hitNormal)
	{
		_destination = destination;
		_id = cell;
		_shooterId = machineId;
		_hitPoint = hitPoint;
		_hitNormal = hitNormal;
	}

	public OnHardPointImpactedCommand(byte[] data) : base(data)
	{
	}

	public override byte[] Serialize()
	{
		using (MemoryStream stream = new MemoryStream())
		{
			using (BinaryWriter writer = new BinaryWriter(stream))
			{
				writer.Write(_destination);
				writer.Write(_id.x);
				writer.Write(_id.y);
				writer.Write(_id.z);
				writer.Write(_shooterId);
				foreach (Vector3 vector in new[] { _hitPoint, _hitNormal })
				{
					writer.Write(vector.x);
					writer.Write(vector.y);
					writer.Write(vector.z);
				}
				return stream.ToArray();
			}
		}
	}

	public override void Deserialize(byte[] data)
	{
		using (BinaryReader reader = new BinaryReader(new MemoryStream(data)))
		{
			_destination = reader.ReadInt32();
			_id = new Byte3(reader.ReadByte(), reader.ReadByte(), reader.ReadByte());
			_shooterId = reader.ReadInt32();
			_hitPoint = new Vector3(reader.ReadSingle(), reader.ReadSingle(), reader.ReadSingle());
			_hitNormal = new Vector3(reader.ReadSingle(), reader.ReadSingle(), reader.ReadSingle());
		}
	}
}
