using System.Globalization;

/// <summary>
/// Stand-in for the game's hidden string table: every form answers a token made of the number's
/// decimal digits and decodes nothing.
/// </summary>
internal static class StringTable2
{
	public static string aaia(int id)
	{
		return id.ToString(CultureInfo.InvariantCulture);
	}

	public static string Get(int id)
	{
		return aaia(id);
	}

	public static string GetString(int id)
	{
		return aaia(id);
	}

	public static string Decode(int id)
	{
		return aaia(id);
	}
}
