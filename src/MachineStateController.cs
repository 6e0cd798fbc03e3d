using System.Collections.Generic;

/// <summary>
/// The control settings of a machine, sent along with its model.
/// </summary>
internal sealed class MachineStateController
{
	public readonly List<int> settings = new List<int>();

	public int[] Serialise()
	{
		return settings.ToArray();
	}
}
