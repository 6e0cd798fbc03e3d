namespace Simulation
{
	/// <summary>
	/// A shield in battle.
	/// </summary>
	internal class ShieldEntity
	{
	}
}
