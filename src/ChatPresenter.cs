using System;
using System.Collections;
using System.Collections.Generic;
using Svelto.Context;
using Svelto.Factories;
using Svelto.IoC;
using Svelto.ServiceLayer;

/// <summary>
/// The chat window: it shows the player's popups, and its channel filter lists the channels the
/// registry holds, refreshed whenever a channel comes or goes. Once the framework is up it builds
/// the filter and loads the channels the player is in.
/// </summary>
internal sealed class ChatPresenter : IChatPresenter, IServiceCallbacks, IWaitForFrameworkInitialization
{
	[Inject]
	internal ChannelRegistry Channels { private get; set; }

	[Inject]
	internal ChatFilterPresenter Filter { private get; set; }

	[Inject]
	internal IGameObjectFactory Factory { private get; set; }

	public void OnFrameworkInitialized()
	{
		ChatFilterView view = Factory.Build("ChatFilter").GetComponent<ChatFilterView>();
		view.popupList.onChange = Filter.OnPopupChanged;
		view.Dispatched += Filter.HandleCommand;
		Filter.SetView(view);
		Filter.SetSource(this);
		Channels.FetchAllChannelLists(null);
	}

	/// <summary>
	/// With no popup window in this host, the popup's text goes to the log.
	/// </summary>
	public void ShowPopup(string text)
	{
		Utility.Console.Log(text);
	}

	public void OnChannelAdded(ChatChannel channel)
	{
		NotifyChannelsUpdated();
	}

	public void NotifyChannelsUpdated()
	{
		Filter.HandleCommand(new ScreenMessage(ScreenMessage.ScreenAction.RefreshFilters, null));
	}

	public int GetServiceCount()
	{
		return Channels.GetChannelCount();
	}

	public T GetService<T>(int index)
	{
		return (T)new List<IChatChannel>(Channels.GetChannels())[index];
	}

	/// <summary>
	/// Reloads the channel lists from the server, then calls onDone; a failure is reported by the
	/// registry, so onFailed is not called.
	/// </summary>
	public void RegisterServiceCallbacks(Action onDone, Action<ServiceBehaviour> onFailed)
	{
		Channels.FetchAllChannelLists(onDone);
	}

	public IEnumerator WaitForServices()
	{
		bool done = false;
		Channels.FetchAllChannelLists(() => done = true);
		while (!done)
			yield return null;
	}
}
