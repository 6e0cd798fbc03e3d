/// <summary>
/// Logs the league status of players who have played, for analytics.
/// </summary>
internal static class LeagueAnalytics
{
	public static void LogLeagueStatus(int league, int stars)
	{
		Utility.Console.Log("league " + league + ", stars " + stars);
	}
}
