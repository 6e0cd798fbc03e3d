using System;

/// <summary>
/// A countdown in whole seconds: start callbacks when it is reset, count callbacks each time its
/// whole seconds change, end and count-end callbacks when it reaches zero.
/// </summary>
internal sealed class FrameCallbackRegistry
{
	Action onStart = delegate { };
	Action<int> onCount = delegate { };
	Action onEnd = delegate { };
	Action<int> onCountEnd = delegate { };
	float time;
	bool running;

	public void AddStartCallback(Action callback) { onStart += callback; }
	public void RemoveStartCallback(Action callback) { onStart -= callback; }
	public void AddCountCallback(Action<int> callback) { onCount += callback; }
	public void AddEndCallback(Action callback) { onEnd += callback; }
	public void RemoveEndCallback(Action callback) { onEnd -= callback; }
	public void AddCountEndCallback(Action<int> callback) { onCountEnd += callback; }

	public void SetTime(float seconds)
	{
		time = seconds;
		running = seconds > 0f;
	}

	/// <summary>
	/// The seconds left, rounded up.
	/// </summary>
	public int GetTime()
	{
		return (int)Math.Ceiling(time);
	}

	public void Reset()
	{
		onStart();
	}

	public void Update(float deltaSec)
	{
		if (!running)
			return;
		int before = GetTime();
		time = Math.Max(0f, time - deltaSec);
		if (GetTime() != before)
			onCount(GetTime());
		if (time <= 0f)
		{
			running = false;
			onEnd();
			onCountEnd(before);
		}
	}
}
