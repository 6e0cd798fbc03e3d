using ExitGames.Client.Photon;

/// <summary>
/// A lobby room as the lobby describes it.
/// </summary>
internal sealed class RoomInfo
{
	public string Name;
	public int PlayerCount;

	public static RoomInfo FromHashtable(Hashtable roomData)
	{
		return new RoomInfo { Name = (string)roomData["name"], PlayerCount = (int)roomData["players"] };
	}
}
