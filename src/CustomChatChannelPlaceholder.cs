/// <summary>
/// A custom channel the player is known to have but has not joined in this session: held under
/// '#' and its name, and disconnected until joined.
/// </summary>
internal sealed class CustomChatChannelPlaceholder : ChatChannel
{
	public CustomChatChannelPlaceholder(IChatPresenter presenter, string name) : base(presenter, default(GlobalChatChannelsStruct), name, ComponentRef.Custom, new ChatUser[0])
	{
	}

	public override string GetKey()
	{
		return "#" + GetName();
	}

	public override bool IsDisconected()
	{
		return true;
	}
}
