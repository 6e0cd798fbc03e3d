namespace Simulation.SinglePlayer
{
	/// <summary>
	/// What a bot keeps for the protect-team-mate bonus: the cubes pending, whom it last attacked
	/// and when.
	/// </summary>
	internal interface IProtectTeamMateBonusComponent
	{
		System.Collections.Generic.Dictionary<int, System.Collections.Generic.Dictionary<uint, uint>> cachedcubes { get; }
		int attackedPlayerId { get; set; }
		System.DateTime timestamp { get; set; }
	}
}
