/// <summary>
/// Holds a name, a location and a checksum exactly as passed, with no checks.
/// </summary>
internal sealed class AssetRecord
{
	public string Name;

	public string Location;

	public uint Checksum;

	public AssetRecord(string name, string location, uint checksum)
	{
		Name = name;
		Location = location;
		Checksum = checksum;
	}
}
