/// <summary>
/// Prefix starts the ErrorMessageKey names that kick and anti-cheat messages carry.
/// </summary>
internal static class ErrorKeys
{
	public static readonly string Prefix = "STR_ERR_";
}
