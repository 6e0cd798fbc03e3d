/// <summary>
/// Asks the lobby for the matches the player chooses.
/// </summary>
internal sealed class MatchFlow : FeatureFlags
{
	public void AskForTrainingMatch(GameModeType mode, string map)
	{
		new TrainingMatchRequest(mode, map).Execute();
	}
}
