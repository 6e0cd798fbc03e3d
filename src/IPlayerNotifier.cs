/*
 * Legacy component that shows a notification from a message and an int duration, and that hides,
 * clears or refreshes notifications.
 */
using Svelto.ECS.Legacy;

internal interface IPlayerNotifier : Svelto.ES.Legacy.IComponent
{
    void HideNotification();
    void ClearNotifications();
    void RefreshNotifications();
    void ShowNotification(string message, int duration);
}
