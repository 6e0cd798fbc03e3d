using System;

/// <summary>
/// A timer that, once started for some seconds, tells its timer-tick callbacks the seconds left on
/// every tick and its tick callbacks once when they run out.
/// </summary>
internal sealed class TickCallbackRegistry
{
	Action onElapsed = delegate { };
	Action<double> onTimerTick = delegate { };
	double left;
	bool running;

	public void AddTickCallback(Action callback) { onElapsed += callback; }
	public void RemoveTickCallback(Action callback) { onElapsed -= callback; }
	public void AddTimerTickCallback(Action<double> callback) { onTimerTick += callback; }
	public void RemoveTimerTickCallback(Action<double> callback) { onTimerTick -= callback; }

	public void Start(int seconds)
	{
		left = seconds;
		running = true;
	}

	public void Stop()
	{
		running = false;
	}

	public void Reset()
	{
		running = false;
		left = 0d;
	}

	public void Tick(float deltaSec)
	{
		if (!running)
			return;
		left = Math.Max(0d, left - deltaSec);
		onTimerTick(left);
		if (left <= 0d)
		{
			running = false;
			onElapsed();
		}
	}
}
