/*
 * Legacy component that exposes the minimap's zoom state and zoom factor, close time, scaled and
 * unscaled half map sizes, pixel offset, and its default and ping cursors. It also gives an
 * indicator name for each PingType. Only the ping-context and can-ping flags can be set, and
 * ToggleMinimap is the one other command.
 */
using Simulation;
using Svelto.ECS.Legacy;
using UnityEngine;

internal interface IMinimapView : Svelto.ES.Legacy.IComponent
{
    bool GetIsMinimapZoomed();
    bool GetIsPingContextActive();
    float GetZoomedMapFactor();
    float GetCloseTime();
    float GetScaledHalfMapSize();
    float GetUnscaledHalfMapSize();
    bool GetCanPing();
    string GetPingIndicatorNameOfType(PingType pingType);
    Vector2 GetPixelOffset();
    Texture2D GetDefaultMouseCursor();
    Texture2D GetPingMouseCursor();
    void SetIsPingContextActive(bool isActive);
    void SetCanPing(bool canPing);
    void ToggleMinimap();
}
