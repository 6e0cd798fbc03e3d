/// <summary>
/// The room to join, the session's token, and the room's password when it has one.
/// </summary>
internal sealed class JoinRoomDependency
{
	public string roomName;
	public string sessionToken;
	public string password;
}
