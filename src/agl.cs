/// <summary>
/// oiv is the prefix of the ErrorMessageKey names that kick and anti-cheat messages carry.
/// </summary>
internal static class agl
{
	public static readonly string oiv = "STR_ERR_";
}
