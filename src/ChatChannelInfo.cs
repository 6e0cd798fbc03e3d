/// <summary>
/// A chat channel as the server describes it: its name, kind and members.
/// </summary>
internal sealed class ChatChannelInfo
{
	public readonly string name;
	public readonly ComponentRef Type;
	public readonly ChatUser[] Users;

	public ChatChannelInfo(string name, ComponentRef type, ChatUser[] users)
	{
		this.name = name;
		Type = type;
		Users = users;
	}
}
