using System.Collections.Generic;

internal static class StringUtil
{
	/// <summary>
	/// The values' names, in order, with the separator between each two; an empty list gives an
	/// empty string.
	/// </summary>
	public static string EnumListToString<T>(string separator, IEnumerable<T> values)
	{
		List<string> names = new List<string>();
		foreach (T value in values)
			names.Add(value.ToString());
		return string.Join(separator, names);
	}
}
