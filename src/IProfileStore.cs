/*
 * Provides the user name and display name, the chat channel as a ComponentRef, and a mute state.
 * It also registers a ChatTarget together with a WeakAction selection callback.
 */
using Game;
using Simulation;

internal interface IProfileStore
{
    string GetUserName();
    string GetDisplayName();
    ComponentRef GetChatChannel();
    bool IsMuted();
    void SetMuted(bool muted);
    void RegisterChatTarget(ChatTarget target, WeakAction<ChatTarget> onSelected);
}
