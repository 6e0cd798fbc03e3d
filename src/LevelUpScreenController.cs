/*
 * Drives the level-up screen. RequestLevelData fetches CPU level-up details and, when a level-up
 * is reported, runs ShowLevelUpCommand with the new and previous level. TryShowLevelUp then sets
 * the level on the bound widget and asks the navigator for the screen. Show plays the CPU-unlock
 * view and then the CPU tick-up. Closing takes two steps: the first TryClose after ticking starts
 * the hide animation and refuses, and a later one, after that animation ends, hides the widget and
 * accepts. The latest CPU value arrives through a listener added on injection and removed on
 * destruction.
 */
using Mothership;
using Svelto.Context;
using Svelto.ES.Legacy;
using Svelto.Factories;
using Svelto.IoC;
using Svelto.ServiceLayer;

internal sealed class LevelUpScreenController :
    IWaitForFrameworkDestruction,
    IComponent,
    IDependencyInjectable,
    IGuiStateProvider
{
    /// <summary>
    /// Holds the last answer from RequestLevelData; a failed request leaves it unchanged.
    /// </summary>
    private ConnectionFlags levelUpData;
    private LevelUpMothershipWidget levelUpWidget;
    /// <summary>
    /// Set when the hide animation ends and cleared by the hide in TryHide. Together with
    /// cpuTickingFinished it orders the two-step close.
    /// </summary>
    private bool hideAnimationFinished;
    private bool cpuTickingFinished;
    private uint cpuValue;
    private bool isReady;

    void IWaitForFrameworkDestruction.OnFrameworkDestroyed()
    {
        this.levelUpWidget = null;
        this.UnlockEvents.RemoveUintPairListener(this.OnCpuChanged);
    }

    void IDependencyInjectable.OnDependenciesInjected()
    {
        this.UnlockEvents.AddUintPairListener(this.OnCpuChanged);
    }

    [Inject]
    public IServiceRequestFactory RequestFactory
    {
        private get;
        set;
    }

    [Inject]
    public IGuiScreenManager Navigator
    {
        private get;
        set;
    }

    [Inject]
    public IDataStorage Storage
    {
        private get;
        set;
    }

    [Inject]
    public IGameObjectFactory GameObjects
    {
        private get;
        set;
    }

    [Inject]
    public IPopupFactory Popups
    {
        private get;
        set;
    }

    [Inject]
    public ShowLevelUpCommand SceneBuilder
    {
        private get;
        set;
    }

    [Inject]
    public IUintListeners UnlockEvents
    {
        private get;
        set;
    }

    [Inject]
    public CommandFactory ContainerBuilder
    {
        private get;
        set;
    }

    public GuiScreens GetGuiScreen()
    {
        return GuiScreens.LevelUpScreen;
    }

    public TopBarStyle GetTopBarStyle()
    {
        return TopBarStyle.OffScreen;
    }

    public ShortCutMode GetShortCutMode()
    {
        return ShortCutMode.AnyKeyClear;
    }

    public bool IsGuiVisible()
    {
        return true;
    }

    public bool IsTopBarVisible()
    {
        return false;
    }

    public void SetGuiBlocked(bool blocked)
    {
    }

    public bool IsReady()
    {
        return this.isReady;
    }

    private void SetReady(bool ready)
    {
        this.isReady = ready;
    }

    public bool IsShortCutsVisible()
    {
        return false;
    }

    public HudStyle GetHudStyle()
    {
        return HudStyle.None;
    }

    public PlayerSession Show()
    {
        // Needs a bound widget. The CPU view gets the stored cpuValue and the unlocked CPU, and
        // ticking starts only when that view reports it is done. The flag set when ticking ends is
        // what lets TryHide begin hiding.
        this.levelUpWidget.ShowCPUOnlyUnlockedScreen(
            this.cpuValue,
            this.levelUpData.UnlockedCpu,
            () =>
            {
                this.levelUpWidget.StartCpuTicking(
                    () =>
                    {
                        this.cpuTickingFinished = true;
                    });
            });

        return PlayerSession.Default;
    }

    public bool TryClose()
    {
        // An inactive or unbound widget counts as already closed, so the close is allowed at once.
        if (this.IsActive())
        {
            return this.TryHide();
        }

        return true;
    }

    public bool IsActive()
    {
        if (this.levelUpWidget == null)
        {
            return false;
        }

        return this.levelUpWidget.IsActive();
    }

    public void BindWidget(LevelUpMothershipWidget widget)
    {
        this.levelUpWidget = widget;
    }

    /// <summary>
    /// The widget must be bound before this is called when a level-up is reported, because the level
    /// number is set on it directly.
    /// </summary>
    public bool TryShowLevelUp()
    {
        if (this.levelUpData.HasLevelUp)
        {
            this.levelUpWidget.SetLevelNumber(this.levelUpData.Level);
            this.Navigator.ShowScreen(GuiScreens.LevelUpScreen);
            return true;
        }

        return false;
    }

    public void RequestLevelData()
    {
        // IsReady stays false while the request is in flight; both the answer handler and the
        // failure handler set it back to true.
        this.SetReady(false);
        GetCPULevelUpDetails getCPULevelUpDetails = this.RequestFactory.Create<GetCPULevelUpDetails>();
        getCPULevelUpDetails.SetAnswer(new ServiceAnswer<ConnectionFlags>(
            (ConnectionFlags response) =>
            {
                this.levelUpData = response;
                if (this.levelUpData.HasLevelUp)
                {
                    CPULevelUpDataModel model = new CPULevelUpDataModel(this.levelUpData.Level, this.levelUpData.PreviousLevel);
                    // The command runs inside the answer handler before ready is set, so a caller
                    // polling IsReady sees true only after the command has executed.
                    this.ContainerBuilder.Build<ShowLevelUpCommand>().Inject(ref model).Execute();
                }

                this.SetReady(true);
            },
            this.HandleLevelUpFailure));

        getCPULevelUpDetails.Execute();
    }

    private void OnCpuChanged(uint cpu, uint maxCpu)
    {
        // Keeps the current CPU for the next Show; the maximum is not stored.
        this.cpuValue = cpu;
    }

    private bool TryHide()
    {
        // Example: a call before ticking ends returns false and does nothing. After ticking, the
        // first call starts the hide animation and returns false. Once OnHideAnimationFinished has
        // run, the next call hides the widget, clears the flag and returns true.
        if (this.hideAnimationFinished)
        {
            this.levelUpWidget.Hide();
            this.hideAnimationFinished = false;
            return true;
        }

        if (this.cpuTickingFinished)
        {
            this.levelUpWidget.PlayHideAimation(this.OnHideAnimationFinished);
        }

        return false;
    }

    private void OnHideAnimationFinished()
    {
        // Marking the flag before asking the navigator to hide means any later TryHide finds it
        // set and completes the close.
        this.hideAnimationFinished = true;
        this.Navigator.HideCurrentScreen();
    }

    private void HandleLevelUpFailure(ServiceBehaviour failBehaviour)
    {
        // Ready is set even on failure, so a failed request does not leave IsReady false;
        // levelUpData keeps its previous value.
        this.SetReady(true);
        ErrorReporter.Report(failBehaviour);
    }
}
