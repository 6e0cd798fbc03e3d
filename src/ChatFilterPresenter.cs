/// <summary>
/// Keeps a popup list of chat channel filters in step with a view and a source of channels. Screen
/// messages set, reset, refill, enable or disable the popup. When the user changes it,
/// OnPopupChanged sends the choice back out as a FilterSelected or FilterCleared message.
/// </summary>
internal sealed class ChatFilterPresenter
{
    internal void SetView(ChatFilterView view)
    {
        _view = view;
    }

    ChatFilterView GetView()
    {
        return _view;
    }

    public void SetSource(IServiceCallbacks source)
    {
        _source = source;
    }

    public void HandleCommand(ScreenMessage message)
    {
        switch (message.GetAction())
        {
            case ScreenMessage.ScreenAction.FilterSelected:
                GetView().popupList.value = message.GetText();
                break;
            case ScreenMessage.ScreenAction.FilterCleared:
                // Shows the same localized label that RefreshFilters adds as the first, data-less
                // item.
                GetView().popupList.value = Localization.Get(StringTable2.Get(462408058));
                break;
            case ScreenMessage.ScreenAction.RefreshFilters:
                RefreshFilters();
                break;
            case ScreenMessage.ScreenAction.DisableFilter:
                GetView().popupList.enabled = false;
                break;
            case ScreenMessage.ScreenAction.EnableFilter:
                GetView().popupList.enabled = true;
                break;
        }
    }

    internal void OnPopupChanged()
    {
        object data = GetView().popupList.data;
        // The first item carries null data, so choosing it clears the filter; every channel item
        // carries its name as data.
        if (data == null)
        {
            GetView().Dispatch(ScreenMessage.ScreenAction.FilterCleared, null);
        }
        else
        {
            string channelName = (string)data;
            GetView().Dispatch(ScreenMessage.ScreenAction.FilterSelected, channelName);
        }
    }

    void RefreshFilters()
    {
        // Without a source, the list is left as it was.
        if (_source == null)
        {
            return;
        }

        GetView().popupList.Clear();
        GetView().popupList.AddItem(Localization.Get(StringTable2.Get(462408058)), null);
        for (int index = 0; index < _source.GetServiceCount(); index++)
        {
            ChatChannel channel = _source.GetService<ChatChannel>(index);
            GetView().popupList.AddItem(channel.GetName(), channel.GetName());
        }
    }

    IServiceCallbacks _source;
    ChatFilterView _view;
}
