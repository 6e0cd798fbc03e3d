/// <summary>
/// A member of a chat channel.
/// </summary>
internal sealed class ChatUser
{
	public readonly string Name;

	public ChatUser(string name)
	{
		Name = name;
	}
}
