/*
 * Shows a premium-bonus panel on whichever of two registered recyclers matches the screen type. A
 * bonus request fills the panel's labels, and the follow-up premium info request decides which
 * premium object is visible. Tick and expiry listeners are added on injection and removed on
 * destruction. They point the premium-changed callback at the current recycler and toggle
 * visibility, or clear the callback when no recycler is current. The loading screen shows while
 * the requests run and hides when the premium info arrives or either request fails.
 */
using System;
using System.Globalization;
using Mothership.Recycler;
using Svelto.Context;
using Svelto.IoC;
using Svelto.ServiceLayer;

internal sealed class PremiumBonusScreen : IWaitForFrameworkDestruction, IDependencyInjectable
{
    private CubeRecycler currentRecycler;
    /// <summary>
    /// Indexed by the integer value of ScreenType, so only 0 and 1 are valid. RegisterRecycler must
    /// fill a slot before ShowPremiumBonus uses it.
    /// </summary>
    private CubeRecycler[] recyclers = new CubeRecycler[2];

    [Inject]
    internal IPremiumStateProvider PremiumState
    {
        private get;
        set;
    }

    [Inject]
    internal IServiceRequestFactory RequestFactory
    {
        private get;
        set;
    }

    [Inject]
    internal IPremiumTimer TimeTicker
    {
        private get;
        set;
    }

    [Inject]
    internal IPremiumExpiryEvents CalendarEvents
    {
        private get;
        set;
    }

    [Inject]
    internal LoadingScreenController Loading
    {
        private get;
        set;
    }

    public void OnDependenciesInjected()
    {
        this.TimeTicker.AddTickListener(this.OnPremiumTick);
        this.CalendarEvents.AddExpiryListener(this.OnPremiumExpired);
    }

    public void OnFrameworkDestroyed()
    {
        this.TimeTicker.RemoveTickListener(this.OnPremiumTick);
        this.CalendarEvents.RemoveExpiryListener(this.OnPremiumExpired);
    }

    internal void ShowPremiumBonus(ScreenType screenType)
    {
        // The recycler is shown right after the request is sent, and the labels fill in when the
        // bonus arrives. The answer handler reads currentRecycler at that moment, not when the
        // request was sent.
        this.currentRecycler = this.recyclers[(int)screenType];
        this.Loading.Show(StringTable2.Get(462373510));

        this.RequestFactory.Create<GetPremiumBonusRequest>()
            .SetAnswer(
                new ServiceAnswer<float>(
                    (float bonus) =>
                    {
                        // Replaces a token in each localized text with the bonus formatted in the
                        // current culture, so 1.5 becomes "1,5" under a culture that uses a
                        // decimal comma.
                        this.currentRecycler.PremiumBonusButtonLabel.text = Localization.Get(StringTable2.Get(462373523))
                            .Replace(StringTable2.Get(462373559), bonus.ToString(CultureInfo.CurrentCulture));
                        this.currentRecycler.PremiumBonusActiveLabel.text = Localization.Get(StringTable2.Get(462373572))
                            .Replace(StringTable2.Get(462373559), bonus.ToString(CultureInfo.CurrentCulture));

                        // Premium info is requested only after the bonus arrives.
                        this.RequestFactory.Create<LoadPremiumInfoRequest>()
                            .SetAnswer(new ServiceAnswer<PremiumInfo>(this.OnPremiumInfoLoaded, OnPremiumInfoFailed))
                            .Execute();
                    },
                    (ServiceBehaviour failBehaviour) =>
                    {
                        // Only this failure path hides loading here; on success, loading stays up
                        // until the premium info request ends.
                        this.Loading.Hide();
                        ErrorReporter.Report(failBehaviour);
                    }))
            .Execute();

        this.currentRecycler.Show();
    }

    private void OnPremiumInfoLoaded(PremiumInfo info)
    {
        this.Loading.Hide();
        this.SetPremiumVisible(info.IsPremium());
    }

    private void OnPremiumTick(TimeSpan remaining)
    {
        // The remaining time is not read. Any tick rebinds the callback and shows the has-premium
        // state, while expiry does the same with the state off.
        if (this.currentRecycler != null)
        {
            this.PremiumState.SetPremiumChangedCallback(this.currentRecycler.PremiumChanged);
            this.SetPremiumVisible(true);
        }
        else
        {
            this.PremiumState.SetPremiumChangedCallback(null);
        }
    }

    private void OnPremiumExpired()
    {
        if (this.currentRecycler != null)
        {
            this.PremiumState.SetPremiumChangedCallback(this.currentRecycler.PremiumChanged);
            this.SetPremiumVisible(false);
        }
        else
        {
            this.PremiumState.SetPremiumChangedCallback(null);
        }
    }

    private void SetPremiumVisible(bool hasPremium)
    {
        // true shows HasPremiumGameObject and hides GetPremiumGameObject, false does the reverse,
        // and with no current recycler nothing changes.
        if (this.currentRecycler != null)
        {
            this.currentRecycler.GetPremiumGameObject.SetActive(!hasPremium);
            this.currentRecycler.HasPremiumGameObject.SetActive(hasPremium);
        }
    }

    private void OnPremiumInfoFailed(ServiceBehaviour failBehaviour)
    {
        this.Loading.Hide();
        RemoteLogger.LogErrorDetails(StringTable2.Get(462373603), failBehaviour.exceptionThrown.ToString(), null, null);
    }

    internal void HidePremiumBonus()
    {
        // Needs a current recycler. Afterwards IsShown returns false, and the next tick or expiry
        // clears the premium-changed callback.
        this.currentRecycler.Hide();
        this.currentRecycler = null;
    }

    internal bool IsShown()
    {
        if (this.currentRecycler != null)
        {
            return this.currentRecycler.IsActive();
        }

        return false;
    }

    internal void RegisterRecycler(ScreenType screenType, CubeRecycler recycler)
    {
        this.recyclers[(int)screenType] = recycler;
    }
}
