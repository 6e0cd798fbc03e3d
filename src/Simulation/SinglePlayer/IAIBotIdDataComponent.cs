namespace Simulation.SinglePlayer
{
	/// <summary>
	/// Which player and team an AI bot is.
	/// </summary>
	internal interface IAIBotIdDataComponent
	{
		int playerId { get; }
		int teamId { get; }
	}
}
