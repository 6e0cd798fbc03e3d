/// <summary>
/// eqk holds the bytes last written to the local file.
/// </summary>
internal static class bc
{
	public static byte[] eqk;
}
