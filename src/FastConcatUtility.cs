/// <summary>
/// Joins strings in one allocation.
/// </summary>
internal static class FastConcatUtility
{
	public static string FastConcat(params string[] parts)
	{
		return string.Concat(parts);
	}
}
