/*
 * GUI screen and input control. It shows, hides, selects and resets GuiScreens and tracks the
 * current screen, HUD, cursor and shortcut mode. It also supports back navigation and sets or
 * reports an input-blocked flag.
 */
using System;

internal interface InputBlockerService
{
    void AddScreenChangedListener(Action listener);

    void RemoveScreenChangedListener(Action listener);

    IGuiStateProvider GetScreen(GuiScreens screen);

    GuiScreens GetCurrentScreen();

    ShortCutMode GetShortCutMode();

    bool IsScreenOpen();

    bool IsHudVisible();

    void ShowScreen(GuiScreens screen);

    void HideScreen(GuiScreens screen);

    void SetHudVisible(bool visible);

    void HideAll();

    void SelectScreen(GuiScreens screen);

    void SetShortCutMode(ShortCutMode mode);

    void SetCursorVisible(bool visible);

    /// <summary>
    /// Screens are registered as IGuiStateProvider instances, the same type GetScreen returns.
    /// </summary>
    void RegisterScreens(IGuiStateProvider[] screens);

    bool CanNavigateBack();

    void NavigateBack();

    bool IsTransitioning();

    bool IsLoading();

    bool IsInteractive();

    void ResetScreen(GuiScreens screen);

    bool IsInputBlocked();

    void SetInputBlocked(bool blocked);
}
