/*
 * Chat service contract with weak connect and disconnect events, channel joining, message sending,
 * message handlers and connection status queries.
 */
using System;
using SmartWeakEvent;

internal interface IChatService
{
    FastSmartWeakEvent<EventHandler> GetConnectedEvent();

    FastSmartWeakEvent<EventHandler> GetDisconnectedEvent();

    /// <summary>
    /// Success and failure arrive through WeakAction types. Errors arrive through a plain
    /// Action&lt;Exception&gt;.
    /// </summary>
    void JoinChannel(string channelName, ComponentRef component, ChatTarget target, WeakAction<ChatTarget> onJoined, WeakAction<ChatReasonCode> onFailed, Action<Exception> onError);

    void SendChatMessage(string channelName, string message, string recipient, Action<Exception> onError);

    void AddMessageHandler(IPropertyChangeHandler handler);

    void RemoveMessageHandler(IPropertyChangeHandler handler);

    bool IsConnected();

    bool IsReconnecting();

    void RemoveStatusListener(EventHandler listener);
}
