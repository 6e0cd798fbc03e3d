/// <summary>
/// What joining or creating a chat channel sends: the channel's name, kind and password.
/// </summary>
internal struct ChatChannelRequestPayload
{
	public readonly string Name;
	public readonly ComponentRef Type;
	public readonly string Password;

	public ChatChannelRequestPayload(string name, ComponentRef type, string password)
	{
		Name = name;
		Type = type;
		Password = password;
	}
}
