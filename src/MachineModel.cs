using System.Collections.Generic;
using System.IO;

/// <summary>
/// The model of a machine: its cubes and their colours, by grid cell. Serialized, each cube is
/// its cell's three bytes and its type's number (four bytes), each colour the cell and one byte,
/// after a count.
/// </summary>
internal class MachineModel
{
	public readonly Dictionary<Byte3, CubeTypeID> cubes = new Dictionary<Byte3, CubeTypeID>();
	public readonly Dictionary<Byte3, byte> colours = new Dictionary<Byte3, byte>();

	public MachineModel()
	{
	}

	public MachineModel(MachineModel model)
	{
		cubes = new Dictionary<Byte3, CubeTypeID>(model.cubes);
		colours = new Dictionary<Byte3, byte>(model.colours);
	}

	public byte[] SerializeCubes()
	{
		MemoryStream stream = new MemoryStream();
		BinaryWriter writer = new BinaryWriter(stream);
		writer.Write(cubes.Count);
		foreach (KeyValuePair<Byte3, CubeTypeID> cube in cubes)
		{
			WriteCell(writer, cube.Key);
			writer.Write(cube.Value.ID);
		}
		return stream.ToArray();
	}

	public byte[] SerializeColours()
	{
		MemoryStream stream = new MemoryStream();
		BinaryWriter writer = new BinaryWriter(stream);
		writer.Write(colours.Count);
		foreach (KeyValuePair<Byte3, byte> colour in colours)
		{
			WriteCell(writer, colour.Key);
			writer.Write(colour.Value);
		}
		return stream.ToArray();
	}

	public static MachineModel FromCubes(byte[] data)
	{
		MachineModel model = new MachineModel();
		BinaryReader reader = new BinaryReader(new MemoryStream(data));
		for (int count = reader.ReadInt32(); count > 0; count--)
			model.cubes[new Byte3(reader.ReadByte(), reader.ReadByte(), reader.ReadByte())] = new CubeTypeID(reader.ReadUInt32());
		return model;
	}

	static void WriteCell(BinaryWriter writer, Byte3 cell)
	{
		writer.Write(cell.x);
		writer.Write(cell.y);
		writer.Write(cell.z);
	}
}
