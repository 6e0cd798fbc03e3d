/// <summary>
/// A chat channel the player is in: its name, kind and the members it had when joined, shown
/// through the chat window.
/// </summary>
internal class ChatChannel : IChatChannel
{
	readonly IChatPresenter presenter;
	readonly GlobalChatChannelsStruct globalChannels;
	readonly string name;
	readonly ComponentRef type;
	readonly ChatUser[] users;

	public ChatChannel(IChatPresenter presenter, GlobalChatChannelsStruct globalChannels, string name, ComponentRef type, ChatUser[] users)
	{
		this.presenter = presenter;
		this.globalChannels = globalChannels;
		this.name = name;
		this.type = type;
		this.users = users;
	}

	public virtual string GetKey()
	{
		return ChatChannelKey.Build(name, type);
	}

	public string GetName()
	{
		return name;
	}

	public ComponentRef GetChannelType()
	{
		return type;
	}

	public virtual bool IsDisconected()
	{
		return false;
	}
}
