/// <summary>
/// The team rules of a battle, and whether this game runs as the client of a battle server.
/// </summary>
internal interface FeatureFlags
{
	void AskForTrainingMatch(GameModeType mode, string map);

	void SetProgressReset(bool reset);

	/// <summary>
	/// True when a battle server simulates the other players' machines; false when this game
	/// simulates every machine itself, as in a battle against AI bots.
	/// </summary>
	static bool IsClient()
	{
		return isClient;
	}

	internal static bool isClient;
}
