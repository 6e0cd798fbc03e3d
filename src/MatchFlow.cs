/// <summary>
/// Asks the lobby for the matches the player chooses.
/// </summary>
internal sealed class MatchFlow : FeatureFlags
{
	public void AskForTrainingMatch(GameModeType mode, string map)
	{
		new TrainingMatchRequest(mode, map).Execute();
	}

	/// <summary>
	/// Kept with the player's preferences, so it outlives the reset it records.
	/// </summary>
	public void SetProgressReset(bool reset)
	{
		UnityEngine.PlayerPrefs.SetInt("ProgressReset", reset ? 1 : 0);
	}
}
