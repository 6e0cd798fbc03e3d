/// <summary>
/// The chat window: popups for the player, and the channel list as channels come and go.
/// </summary>
internal interface IChatPresenter
{
	void ShowPopup(string text);

	void OnChannelAdded(ChatChannel channel);

	void NotifyChannelsUpdated();
}
