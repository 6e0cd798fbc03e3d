// Stand-in for NGUI's Localization: no language data is loaded, so a lookup answers its key.
internal static class Localization
{
	public static string Get(string key)
	{
		return key;
	}
}
