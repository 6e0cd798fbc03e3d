// Stand-in for NGUI's Localization: no language data is loaded, so a lookup answers its key; the current language is the library's default.
internal static class Localization
{
	public static string language = "English";

	public static string Get(string key)
	{
		return key;
	}
}
