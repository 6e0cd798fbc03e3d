namespace Simulation.SinglePlayer
{
	/// <summary>
	/// The cubes destroyed on a bot that are pending for the destroyed-cubes bonus.
	/// </summary>
	internal interface IDestroyedCubesBonusComponent
	{
		System.Collections.Generic.Dictionary<int, System.Collections.Generic.Dictionary<uint, uint>> cachedDestroyedCubes { get; }
	}
}
