/// <summary>
/// Adds up, per player, the value of the cubes the battle server confirmed destroyed.
/// </summary>
internal sealed class DestroyedCubesStatCommand : StatAccumulationCommand
{
	protected override void ConfigureStat()
	{
		SetStatId(InGameStatId.DestroyedCubes);
	}
}
