/// <summary>
/// The A/B test that runs (named on the command line) and the player's group in it.
/// </summary>
internal static class ActiveABTest
{
	public static string GetTestName()
	{
		string testName;
		CommandLineArguments.GetValue("abtest", out testName);
		return testName;
	}

	public static string GetGroupName()
	{
		return ABTest.AbGroupName;
	}
}
