/*
 * Describes the league screen to the GUI framework through fixed presentation settings. Show, hide
 * and active queries go to a screen object supplied by SetScreen, so SetScreen must run before any
 * of them or before a status reply, since none check for null. RequestLeagueStatus fetches league
 * data. Ready stays false from construction until that request answers, on success or failure. On
 * success the league, stars and played flag are pushed to the screen, and analytics are logged
 * only for a player who has played.
 */
using System;

internal sealed class LeagueScreenComponent : Svelto.ES.Legacy.IComponent, IGuiStateProvider {
    [Svelto.IoC.Inject]
    public IGuiScreenManager Config {
      private get {
        return this._config;
      }
      set {
        this._config = value;
      }
    }
    private IGuiScreenManager _config;
    [Svelto.IoC.Inject]
    public Svelto.ServiceLayer.IServiceRequestFactory RequestFactory {
      private get {
        return this._requestFactory;
      }
      set {
        this._requestFactory = value;
      }
    }
    private Svelto.ServiceLayer.IServiceRequestFactory _requestFactory;
    private bool _ready;

    public LeagueScreenComponent() {
      this.SetReady(false);
    }

    public bool IsShortCutsVisible() {
      return false;
    }

    public bool IsReady() {
      return this._ready;
    }

    public void SetReady(bool ready) {
      this._ready = ready;
    }

    /// <summary>
    /// The other getters return constants: no shortcuts, full-screen top bar style with the top bar
    /// hidden, no HUD, GUI always visible.
    /// </summary>
    public GuiScreens GetGuiScreen() {
      return GuiScreens.LeagueScreen;
    }

    public TopBarStyle GetTopBarStyle() {
      return TopBarStyle.FullScreenInterface;
    }

    public ShortCutMode GetShortCutMode() {
      return ShortCutMode.OnlyGUINoSwitching;
    }

    public HudStyle GetHudStyle() {
      return HudStyle.None;
    }

    public bool IsGuiVisible() {
      return true;
    }

    public bool IsTopBarVisible() {
      return false;
    }

    /// <summary>
    /// Blocking requests are ignored.
    /// </summary>
    public void SetGuiBlocked(bool blocked) {
    }

    private uint _league;
    private uint _stars;
    private bool _hasPlayed;
    private Mothership.LeagueScreen _screen;

    public bool IsActive() {
      return this._screen.IsActive();
    }

    /// <summary>
    /// Closing always succeeds: it hides the screen and reports true.
    /// </summary>
    public bool TryClose() {
      this._screen.Hide();
      return true;
    }

    public PlayerSession Show() {
      this._screen.Show();
      return PlayerSession.None;
    }

    public void RequestLeagueStatus() {
      // A new request is created on every call. ProcessRequest runs before the answer is attached,
      // and Execute starts it.
      IProcessableRequest statusService = this.RequestFactory.Create<IProcessableRequest>();
      statusService.ProcessRequest();
      statusService.SetAnswer(new Svelto.ServiceLayer.ServiceAnswer<NetworkReply>(new Action<NetworkReply>(this.OnLeagueStatusReceived), new Action<Svelto.ServiceLayer.ServiceBehaviour>(this.OnLeagueStatusFailed)));
      statusService.Execute();
    }

    public void SetScreen(Mothership.LeagueScreen screen) {
      this._screen = screen;
    }

    private void OnLeagueStatusReceived(NetworkReply reply) {
      this._league = reply.GetLeague();
      this._stars = reply.GetStars();
      this._hasPlayed = reply.GetHasPlayed();
      this._screen.SetLeague(this._league);
      this._screen.SetStars(this._stars);
      this._screen.SetHasPlayed(this._hasPlayed);
      // Ready is set only after the screen has its values, so a caller that sees IsReady true
      // finds them filled in.
      this.SetReady(true);
      if (!this._hasPlayed)
        return;
      LeagueAnalytics.LogLeagueStatus((int) this._league, (int) this._stars);
    }

    /// <summary>
    /// A failure still sets ready so callers stop waiting. League, stars and played keep their
    /// previous values, which are zero and false if nothing has arrived yet.
    /// </summary>
    private void OnLeagueStatusFailed(Svelto.ServiceLayer.ServiceBehaviour behaviour) {
      this.SetReady(true);
    }
}
