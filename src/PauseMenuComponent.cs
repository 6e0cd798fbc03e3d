using System.Runtime.CompilerServices;
using Svelto.IoC;

    internal sealed class PauseMenuComponent : 
        Svelto.ES.Legacy.IComponent, IGuiStateProvider, SignalBus
    {
        private PauseMenuWidgetMothership _widget;
        private System.Action OnComponentActivated;

        public PauseMenuComponent()
        {
            // Starting with an empty method means the delegate is never null when invoked in
            // GetGuiModel, even with no listeners. Listeners cannot remove this private method.
            if (OnComponentActivated == null)
                OnComponentActivated = DefaultMethod;
        }

        /// <summary>
        /// Adding and removing listeners lock on this instance.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public void AddActivatedListener(System.Action listener)
        {
            OnComponentActivated += listener;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void RemoveActivatedListener(System.Action listener)
        {
            OnComponentActivated -= listener;
        }

        [Inject]
        public IBoolReceiver MenuVisibility { private get; set; }

        [Inject]
        public IGuiScreenManager GameMode { private get; set; }

        [Inject]
        internal CommandFactory Factory { private get; set; }

        [Inject]
        internal FeatureFlags Navigation { private get; set; }
        
        public GuiScreens GetGuiScreen()
        {
            return GuiScreens.PauseMenu;
        }

        public TopBarStyle GetTopBarStyle()
        {
            if (this.GameMode.HasBattleStarted())
                return TopBarStyle.OffScreen;

            return TopBarStyle.Default;
        }
         
        public ShortCutMode GetShortCutMode()
        {
            return ShortCutMode.OnlyEsc;
        }

        public bool IsGuiVisible()
        {
            return true;
        }

        public bool IsTopBarVisible()
        {
            return false;
        }

        public void SetGuiBlocked(bool b)
        {
        }

        public bool IsShortCutsVisible()
        {
            return false;
        }

        public HudStyle GetHudStyle()
        {
            return HudStyle.Auto;
        }

        public void SetPauseMenu(PauseMenuWidgetMothership widget)
        {
            _widget = widget;
        }

        public void OnInteraction(InteractionData widget)
        {
            // Any widget that is not a PauseMenuWidgetMothership becomes null here. GetGuiModel
            // and IsGuiBlocked need a non-null widget.
            SetPauseMenu(widget as PauseMenuWidgetMothership);
        }

        public PlayerSession Show()
        {
            PauseMenuWidgetMothership.PauseMenuStyle style;

            if (this.GameMode.HasBattleStarted())
            {
                style = PauseMenuWidgetMothership.PauseMenuStyle.InPlay;
            }
            else
            {
                style = PauseMenuWidgetMothership.PauseMenuStyle.InMenu;
            }

            // The widget is shown and focus is taken before the listeners run.
            _widget.Show(style);
            MenuVisibility.SetValue(true);

            OnComponentActivated(); 

            return PlayerSession.Shown;
        }

        /// <summary>
        /// This call hides the menu and releases focus as a side effect, then always reports true.
        /// </summary>
        public bool TryClose()
        {
            _widget.Hide();
            MenuVisibility.SetValue(false);

            return true;
        }

        public bool IsActive()
        {
            // Returns false while no widget has been assigned.
            if (_widget == null)
                return false;
            return _widget.IsActive(); 
        }

        private void QuitInPlay()
        {
            _widget.ShowConfirmQuitDialog(true);
        }

        private void ConfirmedQuitMatch()
        {
            GamePlayCommunicator.LocalQuitMatch();
        }

        private void AttemptQuitInMenu()
        {
            Factory.Build<CheckActiveLobbyCommand>().Execute();
        }

        private void CancelledQuitMatch()
        {
            _widget.ShowConfirmQuitDialog(false);
        }

        public void OnButtonPressed(ButtonType button)
        {
            if (button == ButtonType.QuitGame)
            {
                // In a battle quitting asks to confirm first; in the menus it checks for an
                // active lobby.
                if (this.GameMode.HasBattleStarted())
                {
                    QuitInPlay();
                }
                else
                {
                    AttemptQuitInMenu();
                }
            }

            // These checks are independent ifs, but each button value matches at most one of them.
            if (button == ButtonType.Confirm)
            {
                ConfirmedQuitMatch();
            }

            if (button == ButtonType.Cancel)
            {
                CancelledQuitMatch();
            }

            if (button == ButtonType.ResumeGame)
            {
                GameMode.UpdateHideGUI(true);
            }
        }

        private static void DefaultMethod()
        {
        }
    }
