/// <summary>
/// The names of the chat channels every player shares.
/// </summary>
internal struct GlobalChatChannelsStruct
{
	public readonly string[] Names;

	public GlobalChatChannelsStruct(string[] names)
	{
		Names = names;
	}
}
