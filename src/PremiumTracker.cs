using System;
using Svelto.Context;
using Svelto.IoC;
using Svelto.ServiceLayer;
using Svelto.Ticker;

internal interface IPremiumStateProvider
{
	void SetPremiumChangedCallback(Action<bool> callback);
}

internal interface IPremiumTimer
{
	void AddTickListener(Action<TimeSpan> listener);

	void RemoveTickListener(Action<TimeSpan> listener);
}

internal interface IPremiumExpiryEvents
{
	void AddExpiryListener(Action listener);

	void RemoveExpiryListener(Action listener);
}

/// <summary>
/// Counts down the player's premium, as the web services give it at start: each whole second
/// passed tells the tick listeners what is left, and when none is left the expiry listeners and
/// the premium-changed callback hear of it. As a float, the premium left is told in days: to the
/// float listeners each time it is loaded, to the float-changed listeners each second it counts
/// down.
/// </summary>
internal sealed class PremiumTracker : IPremiumStateProvider, IPremiumTimer, IPremiumExpiryEvents, IFloatListeners, ITickable, IWaitForFrameworkInitialization
{
	TimeSpan remaining;
	float sinceTick;
	Action<bool> onPremiumChanged;
	Action<TimeSpan> onTick = delegate { };
	Action onExpired = delegate { };
	Action<float> onLoaded = delegate { };
	Action<float> onDaysChanged = delegate { };

	[Inject]
	internal IServiceRequestFactory RequestFactory { private get; set; }

	public void OnFrameworkInitialized()
	{
		RequestFactory.Create<LoadPremiumInfoRequest>().SetAnswer(new ServiceAnswer<PremiumInfo>(info =>
		{
			remaining = info.GetRemaining();
			sinceTick = 0f;
			onLoaded((float)remaining.TotalDays);
			if (onPremiumChanged != null)
				onPremiumChanged(info.IsPremium());
		}, ErrorReporter.Report)).Execute();
	}

	public void SetPremiumChangedCallback(Action<bool> callback)
	{
		onPremiumChanged = callback;
	}

	public void AddTickListener(Action<TimeSpan> listener) { onTick += listener; }

	public void RemoveTickListener(Action<TimeSpan> listener) { onTick -= listener; }

	public void AddExpiryListener(Action listener) { onExpired += listener; }

	public void RemoveExpiryListener(Action listener) { onExpired -= listener; }

	/// <summary>
	/// This tracker is the only holder of its float, so it has no order among others to set.
	/// </summary>
	public void SetFloatPriority(uint priority)
	{
		throw new NotSupportedException();
	}

	public void AddFloatListener(Action<float> listener) { onLoaded += listener; }

	public void RemoveFloatListener(Action<float> listener) { onLoaded -= listener; }

	public void AddFloatChangedListener(Action<float> listener) { onDaysChanged += listener; }

	public void RemoveFloatChangedListener(Action<float> listener) { onDaysChanged -= listener; }

	public void Tick(float deltaSec)
	{
		if (remaining <= TimeSpan.Zero)
			return;
		sinceTick += deltaSec;
		if (sinceTick < 1f)
			return;
		sinceTick -= 1f;
		remaining -= TimeSpan.FromSeconds(1);
		onDaysChanged((float)remaining.TotalDays);
		if (remaining > TimeSpan.Zero)
		{
			onTick(remaining);
			return;
		}
		onExpired();
		if (onPremiumChanged != null)
			onPremiumChanged(false);
	}
}
