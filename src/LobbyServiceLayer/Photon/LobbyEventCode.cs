namespace LobbyServiceLayer.Photon
{
	/// <summary>
	/// Codes of the events the lobby raises.
	/// </summary>
	internal enum LobbyEventCode : byte
	{
		ErrorInQueue = 1
	}
}
