/// <summary>
/// Bytes holds the bytes last written to the local file.
/// </summary>
internal static class LocalFileCache
{
	public static byte[] Bytes;
}
