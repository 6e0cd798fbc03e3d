/*
 * Accepts InteractionData and ButtonType signals through two handler methods.
 */
using Client.UI;
using Game;
using UnityEngine;

internal interface SignalBus
{
    void OnInteraction(InteractionData data);
    void OnButtonPressed(ButtonType buttonType);
}
