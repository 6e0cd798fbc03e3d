/// <summary>
/// The composition root binds this to a single ChatDataProvider.
/// </summary>
internal interface IChatDataProvider
{
	GlobalChatChannelsStruct GetGlobalChatChannels();
}
