/// <summary>
/// Turns button presses into calls on registered listeners through ten private events.
/// RegisterListeners checks which interfaces or types a listener has and subscribes the matching
/// method to each matching event; UnregisterListeners removes the same pairs, and ClearTargets
/// resets every event. ProcessInput polls InputManager: one button sends toggled true on press and
/// false on release. The other buttons form an else-if chain in which at most one event fires per
/// call, each gated by InputService on the WorldSwitchingInputAxis category with an index.
/// </summary>
internal sealed class WorldSwitchInput : Svelto.ES.Legacy.IComponent, IWorldSwitchInput {
    /// <summary>
    /// Each event starts with an empty delegate, so Invoke in ProcessInput never meets null, even
    /// with no listeners.
    /// </summary>
    private event System.Action<bool> OnToggled = delegate { };
    private event System.Action OnSwitchAxisOne = delegate { };
    private event System.Action OnSwitchAxisZero = delegate { };
    private event System.Action OnSwitchAxisFourA = delegate { };
    private event System.Action OnSwitchAxisFourB = delegate { };
    private event System.Action OnSwitchAxisFourC = delegate { };
    private event System.Action OnSwitchAxisFourD = delegate { };
    private event System.Action OnSwitchAxisFourE = delegate { };
    private event System.Action OnSwitchAxisTwo = delegate { };
    private event System.Action OnSwitchAxisThree = delegate { };
    private IUserInputMask _inputService;

    /// <summary>
    /// Set by the IoC container; it must be set before ProcessInput reaches a pressed switch
    /// button, since every switch branch calls it.
    /// </summary>
    [Svelto.IoC.Inject]
    internal IUserInputMask InputService {
        private get {
            return _inputService;
        }
        set {
            _inputService = value;
        }
    }

    /// <summary>
    /// A listener that has several of these types is subscribed to each matching event; registering
    /// it twice subscribes it twice, and each UnregisterListeners call removes one copy.
    /// </summary>
    public void RegisterListeners(ICharacterInputHandler listener) {
        if (listener is IToggleable) {
            OnToggled += new System.Action<bool>((listener as IToggleable).SetToggled);
        }
        if (listener is SwitchAxisZeroEvent) {
            OnSwitchAxisZero += new System.Action((listener as SwitchAxisZeroEvent).Trigger);
        }
        if (listener is SwitchAxisOneEvent) {
            OnSwitchAxisOne += new System.Action((listener as SwitchAxisOneEvent).HandleSwitchAxisOne);
        }
        // IDisposableComponent, IDisposableLogic and IDisposableBehaviour each feed Dispose into a
        // different event (FourA, FourC, Three), so a listener with more than one of them is
        // disposed by more than one button.
        if (listener is IDisposableComponent) {
            OnSwitchAxisFourA += new System.Action((listener as IDisposableComponent).Dispose);
        }
        if (listener is SwitchAxisFourBEvent) {
            OnSwitchAxisFourB += new System.Action((listener as SwitchAxisFourBEvent).TriggerRecharge);
        }
        if (listener is IDisposableLogic) {
            OnSwitchAxisFourC += new System.Action((listener as IDisposableLogic).Dispose);
        }
        if (listener is SwitchAxisFourDEvent) {
            OnSwitchAxisFourD += new System.Action((listener as SwitchAxisFourDEvent).Rebuild);
        }
        if (listener is IResettableComponent) {
            OnSwitchAxisFourE += new System.Action((listener as IResettableComponent).Reset);
        }
        if (listener is SwitchAxisTwoEvent) {
            OnSwitchAxisTwo += new System.Action((listener as SwitchAxisTwoEvent).RefreshState);
        }
        if (listener is IDisposableBehaviour) {
            OnSwitchAxisThree += new System.Action((listener as IDisposableBehaviour).Dispose);
        }
    }

    public void UnregisterListeners(ICharacterInputHandler listener) {
        if (listener is IToggleable) {
            // A fresh delegate removes the earlier one because delegates compare equal when target
            // and method match.
            OnToggled -= new System.Action<bool>((listener as IToggleable).SetToggled);
        }
        if (listener is SwitchAxisZeroEvent) {
            OnSwitchAxisZero -= new System.Action((listener as SwitchAxisZeroEvent).Trigger);
        }
        if (listener is SwitchAxisOneEvent) {
            OnSwitchAxisOne -= new System.Action((listener as SwitchAxisOneEvent).HandleSwitchAxisOne);
        }
        if (listener is IDisposableComponent) {
            OnSwitchAxisFourA -= new System.Action((listener as IDisposableComponent).Dispose);
        }
        if (listener is SwitchAxisFourBEvent) {
            OnSwitchAxisFourB -= new System.Action((listener as SwitchAxisFourBEvent).TriggerRecharge);
        }
        if (listener is IDisposableLogic) {
            OnSwitchAxisFourC -= new System.Action((listener as IDisposableLogic).Dispose);
        }
        if (listener is SwitchAxisFourDEvent) {
            OnSwitchAxisFourD -= new System.Action((listener as SwitchAxisFourDEvent).Rebuild);
        }
        if (listener is IResettableComponent) {
            OnSwitchAxisFourE -= new System.Action((listener as IResettableComponent).Reset);
        }
        if (listener is SwitchAxisTwoEvent) {
            OnSwitchAxisTwo -= new System.Action((listener as SwitchAxisTwoEvent).RefreshState);
        }
        if (listener is IDisposableBehaviour) {
            OnSwitchAxisThree -= new System.Action((listener as IDisposableBehaviour).Dispose);
        }
    }

    /// <summary>
    /// Drops every listener at once.
    /// </summary>
    public void ClearTargets() {
        // Events are reset to empty delegates rather than null so ProcessInput can keep invoking
        // without checks.
        OnToggled = delegate { };
        OnSwitchAxisOne = delegate { };
        OnSwitchAxisZero = delegate { };
        OnSwitchAxisFourA = delegate { };
        OnSwitchAxisFourB = delegate { };
        OnSwitchAxisFourC = delegate { };
        OnSwitchAxisFourD = delegate { };
        OnSwitchAxisFourE = delegate { };
        OnSwitchAxisTwo = delegate { };
        OnSwitchAxisThree = delegate { };
    }

    public void ProcessInput() {
        // The toggle button is checked apart from the chain below and without InputService, so a
        // toggle and one switch event can both fire in the same call.
        if (InputManager.GetInstance().GetButtonDown(StringTable2.aaia(462397428))) {
            OnToggled.Invoke(true);
        } else if (InputManager.GetInstance().GetButtonUp(StringTable2.aaia(462397428))) {
            OnToggled.Invoke(false);
        }
        // Buttons are tried in this order and only the first one pressed is handled; if its index
        // is blocked, the chain still stops there and later pressed buttons are ignored in that
        // call.
        if (InputManager.GetInstance().GetButtonDown(StringTable2.aaia(462397279))) {
            if (InputService.IsInputAllowed(InputMask.UserInputCategory.WorldSwitchingInputAxis, 0)) {
                OnSwitchAxisZero.Invoke();
            }
        } else if (InputManager.GetInstance().GetButtonDown(StringTable2.aaia(462397232))) {
            if (InputService.IsInputAllowed(InputMask.UserInputCategory.WorldSwitchingInputAxis, 1)) {
                OnSwitchAxisOne.Invoke();
            }
        } else if (InputManager.GetInstance().GetButtonDown(StringTable2.aaia(462397300))) {
            // Five buttons share index 4, so a mask that blocks index 4 blocks FourA through FourE
            // together.
            if (InputService.IsInputAllowed(InputMask.UserInputCategory.WorldSwitchingInputAxis, 4)) {
                OnSwitchAxisFourA.Invoke();
            }
        } else if (InputManager.GetInstance().GetButtonDown(StringTable2.aaia(462397072))) {
            if (InputService.IsInputAllowed(InputMask.UserInputCategory.WorldSwitchingInputAxis, 4)) {
                OnSwitchAxisFourB.Invoke();
            }
        } else if (InputManager.GetInstance().GetButtonDown(StringTable2.aaia(462397117))) {
            if (InputService.IsInputAllowed(InputMask.UserInputCategory.WorldSwitchingInputAxis, 4)) {
                OnSwitchAxisFourC.Invoke();
            }
        } else if (InputManager.GetInstance().GetButtonDown(StringTable2.aaia(462397057))) {
            if (InputService.IsInputAllowed(InputMask.UserInputCategory.WorldSwitchingInputAxis, 4)) {
                OnSwitchAxisFourD.Invoke();
            }
        } else if (InputManager.GetInstance().GetButtonDown(StringTable2.aaia(462397291))) {
            if (InputService.IsInputAllowed(InputMask.UserInputCategory.WorldSwitchingInputAxis, 4)) {
                OnSwitchAxisFourE.Invoke();
            }
        } else if (InputManager.GetInstance().GetButtonDown(StringTable2.aaia(462397217))) {
            if (InputService.IsInputAllowed(InputMask.UserInputCategory.WorldSwitchingInputAxis, 2)) {
                OnSwitchAxisTwo.Invoke();
            }
        } else if (InputManager.GetInstance().GetButtonDown(StringTable2.aaia(462397415)) && InputService.IsInputAllowed(InputMask.UserInputCategory.WorldSwitchingInputAxis, 3)) {
            OnSwitchAxisThree.Invoke();
        }
    }
}
