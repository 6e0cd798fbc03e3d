using System;
using System.Collections.Generic;
using Svelto.IoC;

/// <summary>
/// Shows one GUI screen at a time and keeps the way back: showing a screen puts the one before it
/// on the back stack. Screen changes reach both kinds of listener. It also keeps the HUD, cursor,
/// shortcut mode and input-blocked states. A registered screen is shown (GetGuiModel) when it
/// becomes current and hidden (IsGuiBlocked) when it is left; a screen that is still closing
/// answers false there and stays current. Each change applies the shown screen's HUD style (none
/// with no screen).
/// </summary>
internal sealed class GuiScreenManager : IGuiScreenManager, IModalEventSource, IBoolReceiver
{
	readonly Dictionary<GuiScreens, IGuiStateProvider> screens = new Dictionary<GuiScreens, IGuiStateProvider>();
	readonly Stack<GuiScreens> back = new Stack<GuiScreens>();
	Action onChanged = delegate { };
	Action<GuiScreens> onScreenChanged = delegate { };
	GuiScreens current = GuiScreens.None;
	ShortCutMode shortCutMode = ShortCutMode.AllShortCuts;
	bool hudVisible = true;
	bool cursorVisible = true;
	bool inputBlocked;
	bool battleStarted;

	[Inject]
	internal StatsUpdateRegistry Styles { private get; set; }

	public void AddScreenChangedListener(Action listener) { onChanged += listener; }

	public void RemoveScreenChangedListener(Action listener) { onChanged -= listener; }

	public void AddScreenChangedListener(Action<GuiScreens> listener) { onScreenChanged += listener; }

	public void RemoveScreenChangedListener(Action<GuiScreens> listener) { onScreenChanged -= listener; }

	public void RegisterScreens(IGuiStateProvider[] providers)
	{
		foreach (IGuiStateProvider provider in providers)
			screens[provider.GetGuiScreen()] = provider;
	}

	public IGuiStateProvider GetScreen(GuiScreens screen)
	{
		IGuiStateProvider provider;
		return screens.TryGetValue(screen, out provider) ? provider : null;
	}

	public GuiScreens GetCurrentScreen() { return current; }

	public string GetCurrentScreenName() { return current.ToString(); }

	public bool IsScreenOfType(GuiScreens screen) { return current == screen; }

	public bool IsScreenOpen() { return current != GuiScreens.None; }

	public bool IsScreenVisible() { return IsScreenOpen() && hudVisible; }

	public bool IsScreenActive() { return IsScreenOpen() && !inputBlocked; }

	public void ShowScreen(GuiScreens screen)
	{
		if (screen == current || !Leave())
			return;
		if (current != GuiScreens.None)
			back.Push(current);
		ChangeTo(screen);
	}

	public void SelectScreen(GuiScreens screen) { ShowScreen(screen); }

	public void HideScreen(GuiScreens screen)
	{
		if (screen == current)
			NavigateBack();
	}

	public void HideCurrentScreen() { NavigateBack(); }

	public void ShowCurrentScreen() { SetHudVisible(true); }

	public void HideAll()
	{
		if (!Leave())
			return;
		back.Clear();
		ChangeTo(GuiScreens.None);
	}

	public void ResetScreen(GuiScreens screen)
	{
		if (screen == current)
			HideAll();
	}

	public bool CanNavigateBack() { return back.Count > 0; }

	/// <summary>
	/// With no way back, going back closes the current screen.
	/// </summary>
	public void NavigateBack()
	{
		if (Leave())
			ChangeTo(back.Count > 0 ? back.Pop() : GuiScreens.None);
	}

	/// <summary>
	/// Resuming hides the current screen.
	/// </summary>
	public void UpdateHideGUI(bool hide)
	{
		if (hide)
			HideCurrentScreen();
	}

	public bool HasBattleStarted() { return battleStarted; }

	internal void SetBattleStarted(bool started) { battleStarted = started; }

	/// <summary>
	/// A modal dialog closes when the screen changes.
	/// </summary>
	public void AddListener(Action listener) { AddScreenChangedListener(listener); }

	public void RemoveListener(Action listener) { RemoveScreenChangedListener(listener); }

	/// <summary>
	/// A menu that takes the focus shows the cursor, and hides it when it lets go.
	/// </summary>
	public void SetValue(bool focused) { SetCursorVisible(focused); }

	public ShortCutMode GetShortCutMode() { return shortCutMode; }

	public void SetShortCutMode(ShortCutMode mode) { shortCutMode = mode; }

	public bool IsHudVisible() { return hudVisible; }

	public void SetHudVisible(bool visible) { hudVisible = visible; }

	public void SetCursorVisible(bool visible) { cursorVisible = visible; }

	public bool IsTransitioning() { return false; }

	public bool IsLoading() { return inputBlocked; }

	public bool IsInteractive() { return !inputBlocked && cursorVisible; }

	public bool IsInputBlocked() { return inputBlocked; }

	public void SetInputBlocked(bool blocked) { inputBlocked = blocked; }

	bool Leave()
	{
		IGuiStateProvider leaving = GetScreen(current);
		return leaving == null || leaving.TryClose();
	}

	void ChangeTo(GuiScreens screen)
	{
		current = screen;
		IGuiStateProvider entering = GetScreen(screen);
		if (entering != null)
			entering.Show();
		Styles.ApplyStyle(entering != null ? entering.GetHudStyle() : HudStyle.None);
		onChanged();
		onScreenChanged(screen);
	}
}
