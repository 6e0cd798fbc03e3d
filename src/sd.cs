/// <summary>
/// The A/B test that runs (named on the command line) and the player's group in it.
/// </summary>
internal static class sd
{
	public static string kgb()
	{
		string testName;
		cuo.ahaf("abtest", out testName);
		return testName;
	}

	public static string kga()
	{
		return ABTest.AbGroupName;
	}
}
