/// <summary>
/// Override values given on the command line as "-name value" pairs.
/// </summary>
internal static class CommandLineArguments
{
	static string[] arguments = System.Environment.GetCommandLineArgs();

	public static bool HasArguments()
	{
		return arguments.Length > 1;
	}

	/// <summary>
	/// value is null when the name is not given or has no value after it.
	/// </summary>
	public static void GetValue(string name, out string value)
	{
		value = null;
		for (int i = 1; i < arguments.Length - 1; i++)
		{
			if (arguments[i] == "-" + name)
			{
				value = arguments[i + 1];
				return;
			}
		}
	}
}
