/*
 * Keeps the client's chat channels in one case-insensitive dictionary and keeps it in step with
 * server requests. Join and leave calls build a service from RequestFactory, inject a payload and
 * change the dictionary only in the success callback; failures show localized popups or go to
 * ErrorReporter. Adds go through InitializeChatChannel and removals through RemoveChannelEntry,
 * and both tell MessagePresenter; RegisterChannel writes a placeholder directly.
 * OnDependenciesInjected must run before any channel is built so that each one gets the loaded
 * global channel data.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using ChatServiceLayer;
using Svelto.IoC;
using Svelto.ServiceLayer;
using Console = Utility.Console;

internal sealed partial class ChannelRegistry : IDependencyInjectable, IEnumerable<IChatChannel>
{
	/// <summary>
	/// OrdinalIgnoreCase makes keys that differ only in letter case the same channel, both for
	/// lookups and for Add's duplicate check.
	/// </summary>
	private readonly Dictionary<string, IChatChannel> _chatChannels = new Dictionary<string, IChatChannel>(StringComparer.OrdinalIgnoreCase);
	private GlobalChatChannelsStruct _globalChatChannelsStruct;

	[Inject]
	internal IChatDataProvider DataProvider { private get; set; }

	[Inject]
	internal IChatPresenter MessagePresenter { private get; set; }

	[Inject]
	internal ServiceRequestFactory RequestFactory { get; set; }

	void IDependencyInjectable.OnDependenciesInjected()
	{
		_globalChatChannelsStruct = DataProvider.GetGlobalChatChannels();
	}

	public int GetChannelCount()
	{
		return _chatChannels.Count;
	}

	/// <summary>
	/// Values is a live view, so adding or removing a channel while enumerating makes the
	/// enumerator throw, and GetChannels hands out the same view.
	/// </summary>
	public IEnumerator<IChatChannel> GetEnumerator()
	{
		return _chatChannels.Values.GetEnumerator();
	}

	IEnumerator IEnumerable.GetEnumerator()
	{
		return GetEnumerator();
	}

	/// <summary>
	/// Builds an empty channel locally with no server request; if its key is already registered,
	/// Add throws ArgumentException before the presenter is told.
	/// </summary>
	public ChatChannel CreateChannel(string channel, ComponentRef type)
	{
		Console.Log("Trying creating channel");

		var users = new ChatUser[0];
		var chatChannel = new ChatChannel(MessagePresenter, _globalChatChannelsStruct, channel, type, users);
        
		InitializeChatChannel(chatChannel);

		return chatChannel;
	}

	/// <summary>
	/// Sends a disconnect request and drops the channel locally only once the server answers.
	/// </summary>
	public void LeaveChannel(IChatChannel channel)
	{
		Console.Log(StringTable2.Get(462408538) + channel.GetKey());

		var service = ((IServiceRequestFactory)RequestFactory).Create<DisconnectChatChannelService>();
		service.Inject(new NamedReference(channel.GetName(), channel.GetChannelType()));
		// GetKey is read when the answer arrives; on failure the error is only reported and the
		// channel stays registered.
		service.SetAnswer(new ServiceAnswer(() => OnChannelLeft(channel.GetKey()), ErrorReporter.Report));
		service.Execute();
	}

	private void OnChannelLeft(string key)
	{
		RemoveChannelEntry(key);
	}

	/// <summary>
	/// Drops the entry at once with no server request, unlike LeaveChannel.
	/// </summary>
	internal void RemoveChannel(IChatChannel chatChannel)
	{
		// Removes by key, as every other path does.
		RemoveChannelEntry(chatChannel.GetKey());
	}

	/// <summary>
	/// Walks the channels in dictionary enumeration order, or reversed when forward is false, and
	/// returns the first connected one after currentChannel, which is matched by reference even if
	/// it is disconnected. With A, B and C all connected, current B going forward gives C; current
	/// A going backward walks C, B, A and ends on A, so the wrap-around returns C. Null comes back
	/// when skipIfOnlyOne is set with one channel, or when every channel is disconnected.
	/// </summary>
	internal IChatChannel FindNextChannel(IChatChannel currentChannel, bool skipIfOnlyOne, bool forward)
	{
		if (skipIfOnlyOne && _chatChannels.Count == 1)
			return null;

		var channels = new List<IChatChannel>(_chatChannels.Values);
		bool currentFound = false;

		for (int i = 0; i < channels.Count; i++)
		{
			int index = forward ? i : channels.Count - (i + 1);
			IChatChannel channel = channels[index];

			if (channel == currentChannel)
			{
				currentFound = true;
			}
			else
			{
				if (channel.IsDisconected())
					continue;

				if (currentFound)
					return channel;
			}
		}

		// When currentChannel is last in the walking direction or absent, wraps to the first
		// connected channel in that direction, which may be currentChannel itself.
		if (!forward)
			channels.Reverse();
		return channels.Find(channel => !channel.IsDisconected());
	}

	internal void FetchChannelList(Action onDone)
	{
		((IServiceRequestFactory)RequestFactory).Create<LoadChatChannelsService>()
			.SetAnswer(new ServiceAnswer<IEnumerable<ChatChannelInfo>>(channels => OnChannelListReceived(channels, onDone), OnRequestError))
			.Execute();
	}

	internal void FetchCustomChannelList(Action onDone)
	{
		((IServiceRequestFactory)RequestFactory).Create<LoadCustomChatChannelsService>()
			.SetAnswer(new ServiceAnswer<IEnumerable<ChatChannelInfo>>(channels => OnChannelListReceived(channels, onDone), OnRequestError))
			.Execute();
	}

	/// <summary>
	/// Custom channels are fetched only after the first list's answer arrives; if the first request
	/// fails, OnRequestError reports it and neither the second fetch nor onDone runs.
	/// </summary>
	internal void FetchAllChannelLists(Action onDone)
	{
		FetchChannelList(() => FetchCustomChannelList(onDone));
	}

	public IEnumerable<IChatChannel> GetChannels()
	{
		return _chatChannels.Values;
	}

	internal void JoinCustomChannel(string channelName, string password, Action<ChatChannel> onJoined)
	{
		var service = ((IServiceRequestFactory)RequestFactory).Create<CreateCustomChannelService>();
		service.Inject(new ChatChannelRequestPayload(channelName, ComponentRef.Custom, password));
		// The success answer carries no channel data, so the local channel is built from the
		// requested name with Custom type and null users.
		service.SetAnswer(new ServiceAnswer(() => OnCustomChannelCreated(channelName, onJoined), OnCustomChannelError));
		service.Execute();
	}

	private void OnCustomChannelError(ServiceBehaviour e)
	{
		if ((ChatReturnCode)e.errorCode == ChatReturnCode.ChannelExists)
		{
			MessagePresenter.ShowPopup(Localization.Get(StringTable2.Get(462408547)));
			return;
		}

		ErrorReporter.Report(e);
	}

	internal void JoinChannel(string channelName, ComponentRef type, string password, Action<ChatChannel> onJoined)
	{
		// The local duplicate check covers only Custom and Public types and looks up channelName
		// exactly as passed; other types always go to the server.
		if ((type == ComponentRef.Custom || type == ComponentRef.Public) && _chatChannels.ContainsKey(channelName))
		{
			MessagePresenter.ShowPopup(Localization.Get("CHANNEL_ALREADY_CREATED_ERROR"));
			return;
		}

		var service = ((IServiceRequestFactory)RequestFactory).Create<ChatChannelRequestService>();
		service.Inject(new ChatChannelRequestPayload(channelName, type, password));
		service.SetAnswer(new ServiceAnswer<ChatChannelInfo>(info => OnChatChannelRequestReceived(info, onJoined), OnChannelError));
		service.Execute();
	}

	private void OnChannelError(ServiceBehaviour e)
	{
		switch ((ChatReturnCode)e.errorCode)
		{
			case ChatReturnCode.IncorrectPassword:
				MessagePresenter.ShowPopup(Localization.Get("INCORRECT_PASSWORD_ERROR"));
				break;
			case ChatReturnCode.PasswordRequired:
				MessagePresenter.ShowPopup(Localization.Get("CHANNEL_PASSWORD_REQUIRED_ERROR"));
				break;
			case ChatReturnCode.ChannelNotExists:
				MessagePresenter.ShowPopup(Localization.Get("CHANNEL_DOES_NOT_EXIST_ERROR"));
				break;
			case ChatReturnCode.ChannelExpired:
				MessagePresenter.ShowPopup(Localization.Get("CHANNEL_EXPIRED_ERROR"));
				break;
			default:
				ErrorReporter.Report(e);
				break;
		}
	}

	internal IChatChannel GetFirstAvailableChannel()
	{
		foreach (IChatChannel channel in _chatChannels.Values)
		{
			if (!channel.IsDisconected())
				return channel;
		}

		return null;
	}

	internal bool HasChannel(string name)
	{
		return _chatChannels.ContainsKey("#" + name);
	}

	internal void RegisterChannel(string name)
	{
		// The indexer silently overwrites any existing entry and, unlike InitializeChatChannel,
		// does not notify MessagePresenter.
		_chatChannels["#" + name] = new CustomChatChannelPlaceholder(MessagePresenter, name);
	}

	private void AddChannelFromInfo(ChatChannelInfo info, Action<ChatChannel> onJoined)
	{
		// Any entry under the key built from name and type is dropped first, which fires
		// NotifyChannelsUpdated; then the new channel is added and announced, and onJoined is
		// optional.
		string key = ChatChannelKey.Build(info.name, info.Type);

		if (_chatChannels.ContainsKey(key))
			RemoveChannelEntry(key);

		var chatChannel = new ChatChannel(MessagePresenter, _globalChatChannelsStruct, info.name, info.Type, info.Users);
		InitializeChatChannel(chatChannel);

		if (onJoined != null)
			onJoined(chatChannel);
	}

	private void OnCustomChannelCreated(string channelName, Action<ChatChannel> onJoined)
	{
		AddChannelFromInfo(new ChatChannelInfo(channelName, ComponentRef.Custom, null), onJoined);
	}

	private void OnChatChannelRequestReceived(ChatChannelInfo info, Action<ChatChannel> onJoined)
	{
		AddChannelFromInfo(info, onJoined);
	}

	private void InitializeChatChannel(ChatChannel chatChannel)
	{
		_chatChannels.Add(chatChannel.GetKey(), chatChannel);
		MessagePresenter.OnChannelAdded(chatChannel);
	}

	private void RemoveChannelEntry(string key)
	{
		// Remove on an absent key does nothing, but the presenter is still notified.
		_chatChannels.Remove(key);
		MessagePresenter.NotifyChannelsUpdated();
	}

	private void OnRequestError(ServiceBehaviour e)
	{
		ErrorReporter.Report(e);
	}

	internal bool ContainsChannel(string name)
	{
		return _chatChannels.ContainsKey(name);
	}

	internal IChatChannel GetPlatoonChannel()
	{
		IChatChannel channel = FindPlatoonChannel();

		if (channel == null)
			throw new Exception(StringTable2.Get(462408229));

		return channel;
	}

	internal IChatChannel GetClanChannel()
	{
		IChatChannel channel = FindClanChannel();

		if (channel == null)
			throw new Exception(StringTable2.Get(462408261));

		return channel;
	}

	internal IChatChannel FindClanChannel()
	{
		return FindChannelOfType(ComponentRef.Clan);
	}

	internal IChatChannel FindPlatoonChannel()
	{
		return FindChannelOfType(ComponentRef.Platoon);
	}

	private IChatChannel FindChannelOfType(ComponentRef type)
	{
		foreach (IChatChannel channel in _chatChannels.Values)
		{
			if (channel.GetChannelType() == type)
				return channel;
		}

		return null;
	}

	/// <summary>
	/// Tries the name as given and then with a '#' prefix, both case-insensitively; a miss logs a
	/// warning and returns null. Example: FindChannel("general") matches the key "#General" on the
	/// second try.
	/// </summary>
	internal IChatChannel FindChannel(string name)
	{
		if (_chatChannels.ContainsKey(name))
			return _chatChannels[name];

		if (_chatChannels.ContainsKey("#" + name))
			return _chatChannels["#" + name];

		Console.LogWarning("Can not find channel name:" + name);
		return null;
	}
}
