using System.Collections.Generic;
using Svelto.IoC;

/// <summary>
/// Checks the garage robot before it goes to the shop: it must have cubes, and every cube must
/// be joined face to face to the rest.
/// </summary>
internal sealed class RobotValidator
{
	internal enum ValidationState
	{
		Valid,
		Empty,
		Invalid
	}

	[Inject]
	internal CubeEventSource Cubes { private get; set; }

	public ValidationState Validate()
	{
		Dictionary<Byte3, CubeTypeID> cells = Cubes.GetMachineModel().cubes;
		if (cells.Count == 0)
			return ValidationState.Empty;
		Queue<Byte3> open = new Queue<Byte3>();
		HashSet<Byte3> reached = new HashSet<Byte3>();
		foreach (Byte3 first in cells.Keys)
		{
			open.Enqueue(first);
			reached.Add(first);
			break;
		}
		while (open.Count > 0)
		{
			Byte3 cell = open.Dequeue();
			foreach (Byte3 neighbour in new[]
			{
				new Byte3((byte)(cell.x + 1), cell.y, cell.z), new Byte3((byte)(cell.x - 1), cell.y, cell.z),
				new Byte3(cell.x, (byte)(cell.y + 1), cell.z), new Byte3(cell.x, (byte)(cell.y - 1), cell.z),
				new Byte3(cell.x, cell.y, (byte)(cell.z + 1)), new Byte3(cell.x, cell.y, (byte)(cell.z - 1))
			})
			{
				if (cells.ContainsKey(neighbour) && reached.Add(neighbour))
					open.Enqueue(neighbour);
			}
		}
		return reached.Count == cells.Count ? ValidationState.Valid : ValidationState.Invalid;
	}
}
