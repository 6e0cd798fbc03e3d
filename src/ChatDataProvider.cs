/// <summary>
/// The chat's settings: the global channels are the ones the client's settings name, none when
/// they name none.
/// </summary>
internal sealed class ChatDataProvider : IChatDataProvider
{
	public GlobalChatChannelsStruct GetGlobalChatChannels()
	{
		string[] names;
		ConfigStore.TryGet("globalChatChannels", out names);
		return new GlobalChatChannelsStruct(names ?? new string[0]);
	}
}
