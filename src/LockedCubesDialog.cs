using System.Collections.Generic;

/// <summary>
/// The dialog that lists the cubes that keep a robot out of the shop, with how many of each.
/// </summary>
internal sealed class LockedCubesDialog
{
	internal List<CubeReward> shown;

	public void Show(List<CubeReward> cubes)
	{
		shown = cubes;
	}
}
