/*
 * Holds surrender vote state and timing and raises events to listeners. Listener delegates start
 * as empty delegates so they can be invoked without null checks. The countdown value lives in a
 * FrameCallbackRegistry, and the minimum-vote timer lives in a TickCallbackRegistry. CloseVote,
 * RestartTimer and FinishVote change IsVoteOpen and reset, start or stop these registries. After
 * injection the timings get default values, and a lifetime listener recomputes the remaining
 * cooldown from the clock.
 */
using System;
using System.Runtime.CompilerServices;
using Svelto.Context;
using Svelto.DataStructures;
using Svelto.IoC;

internal sealed class SurrenderVoteTimer : IWaitForFrameworkDestruction, IDependencyInjectable
{
    #region Constructor
    public SurrenderVoteTimer()
    {
        _frameCallbacks = new FrameCallbackRegistry();
        _tickCallbacks = new TickCallbackRegistry();

        IsVoteOpen = true;

        _voteCount = delegate { };
        _timerReset = delegate { };
        _voteFinished = delegate { };
        _voteClosed = delegate { };
        _votesChanged = delegate { };
    }
    #endregion

    #region Event Registration

    /// <summary>
    /// Synchronized methods lock on the instance, so concurrent adds and removes on the same
    /// delegate field are serialized; invoking the delegates elsewhere takes no lock.
    /// </summary>
    [MethodImpl(MethodImplOptions.Synchronized)]
    public void AddVoteCountListener(Action<int> add)
    {
        _voteCount += add;
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public void RemoveVoteCountListener(Action<int> remove)
    {
        _voteCount -= remove;
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public void AddTimerResetListener(Action add)
    {
        _timerReset += add;
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public void RemoveTimerResetListener(Action remove)
    {
        _timerReset -= remove;
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public void AddVoteFinishedListener(Action add)
    {
        _voteFinished += add;
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public void RemoveVoteFinishedListener(Action remove)
    {
        _voteFinished -= remove;
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public void AddVoteClosedListener(Action add)
    {
        _voteClosed += add;
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public void RemoveVoteClosedListener(Action remove)
    {
        _voteClosed -= remove;
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public void AddVotesChangedListener(Action<FasterList<bool>, int> add)
    {
        _votesChanged += add;
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public void RemoveVotesChangedListener(Action<FasterList<bool>, int> remove)
    {
        _votesChanged -= remove;
    }

    #endregion

    #region Svelto Verify Dependencies

    /// <summary>
    /// These defaults hold until Configure replaces them; cooldown is compared with the clock's
    /// elapsed time in ResetCooldown, so it shares that unit.
    /// </summary>
    void IDependencyInjectable.OnDependenciesInjected()
    {
        LifetimeManager.AddListener(ResetCooldown);

        SetVoteTimeout(300);
        SetWarningTime(30);
        SetMinimumVoteTime(20);
        SetCooldown(300);
    }

    void IWaitForFrameworkDestruction.OnFrameworkDestroyed()
    {
        LifetimeManager.RemoveListener(ResetCooldown);
    }

    [Inject]
    internal ShipStats Clock
    {
        private get
        {
            return _clock;
        }
        set
        {
            _clock = value;
        }
    }

    [Inject]
    internal ServiceLifetimeManager LifetimeManager
    {
        private get
        {
            return _lifetimeManager;
        }
        set
        {
            _lifetimeManager = value;
        }
    }
    #endregion

    #region State Properties
    public int GetVoteTimeout()
    {
        return _voteTimeout;
    }
    void SetVoteTimeout(int voteTimeout)
    {
        _voteTimeout = voteTimeout;
    }
    public int GetWarningTime()
    {
        return _warningTime;
    }
    void SetWarningTime(int warningTime)
    {
        _warningTime = warningTime;
    }
    public int GetMinimumVoteTime()
    {
        return _minimumVoteTime;
    }
    void SetMinimumVoteTime(int minimumVoteTime)
    {
        _minimumVoteTime = minimumVoteTime;
    }
    public int GetCooldown()
    {
        return _cooldown;
    }
    void SetCooldown(int cooldown)
    {
        _cooldown = cooldown;
    }
    #endregion

    #region Timer Callbacks

    public void AddFrameStartCallback(Action subscribe)
    {
        _frameCallbacks.AddStartCallback(subscribe);
    }

    public void RemoveFrameStartCallback(Action unsubscribe)
    {
        _frameCallbacks.RemoveStartCallback(unsubscribe);
    }

    public void AddCountCallback(Action<int> subscribe)
    {
        _frameCallbacks.AddCountCallback(subscribe);
    }

    public void AddTickCallback(Action subscribe)
    {
        _tickCallbacks.AddTickCallback(subscribe);
    }

    public void AddTimerTickCallback(Action<double> subscribe)
    {
        _tickCallbacks.AddTimerTickCallback(subscribe);
    }

    public void AddFrameEndCallback(Action subscribe)
    {
        _frameCallbacks.AddEndCallback(subscribe);
    }

    public void RemoveFrameEndCallback(Action unsubscribe)
    {
        _frameCallbacks.RemoveEndCallback(unsubscribe);
    }

    public void AddCountEndCallback(Action<int> subscribe)
    {
        _frameCallbacks.AddCountEndCallback(subscribe);
    }

    public void RemoveTickCallback(Action unsubscribe)
    {
        _tickCallbacks.RemoveTickCallback(unsubscribe);
    }

    public void RemoveTimerTickCallback(Action<double> unsubscribe)
    {
        _tickCallbacks.RemoveTimerTickCallback(unsubscribe);
    }

    #endregion

    #region Timer Control

    public void SetTimerValue(float time)
    {
        _frameCallbacks.SetTime(time);
    }

    public void ReportMinimumVoteTime()
    {
        _tickCallbacks.Start(GetMinimumVoteTime());
    }

    public int GetTimerValue()
    {
        return _frameCallbacks.GetTime();
    }

    /// <summary>
    /// The cooldown countdown is recomputed only when the clock's elapsed time is above zero.
    /// </summary>
    public void Configure(int voteTimeout, int warningTime, int minimumVoteTime, int cooldown)
    {
        SetVoteTimeout(voteTimeout);
        SetWarningTime(warningTime);
        SetMinimumVoteTime(minimumVoteTime);
        SetCooldown(cooldown);

        if (Clock.GetElapsedTime() > 0f)
        {
            ResetCooldown();
        }
    }

    public void RequestEndVote()
    {
        _endRequested = true;
    }

    /// <summary>
    /// Raises the vote-count listeners and resets the frame registry. If RequestEndVote was called
    /// since the last RestartTimer, IsVoteOpen becomes true and the vote-closed listeners run;
    /// otherwise IsVoteOpen becomes false, which lets the presenter accept input, and the
    /// minimum-vote timer starts.
    /// </summary>
    public void CloseVote(int voteTime)
    {
        _voteCount(voteTime);
        _frameCallbacks.Reset();

        if (_endRequested)
        {
            IsVoteOpen = true;
            _voteClosed();
        }
        else
        {
            IsVoteOpen = false;
            ReportMinimumVoteTime();
        }
    }

    /// <summary>
    /// Remaining time is duration minus the time since startTime: with duration 300, startTime 10
    /// and elapsed 50, it is 300 - 40 = 260. The timer takes that value only when duration exceeds
    /// the current timer value; otherwise it keeps its value. It also zeroes the vote count and
    /// clears the end request.
    /// </summary>
    public void RestartTimer(float startTime, int duration)
    {
        _timerReset();
        _currentVoteCount = 0;
        _tickCallbacks.Reset();

        float remainingTime = duration - (Clock.GetElapsedTime() - startTime);
        if (duration > GetTimerValue())
        {
            SetTimerValue(remainingTime);
        }
        else
        {
            SetTimerValue(GetTimerValue());
        }

        _endRequested = false;
    }

    /// <summary>
    /// The change count is the new list length minus the previous one: 2 stored and 5 now gives 3.
    /// After RestartTimer the stored count is 0, so the first report counts the whole list.
    /// </summary>
    public void NotifyVotesChanged(FasterList<bool> votes)
    {
        var changeIndex = votes.Count - _currentVoteCount;
        _currentVoteCount = votes.Count;

        _votesChanged(votes, changeIndex);
    }

    public void FinishVote()
    {
        IsVoteOpen = true;
        _tickCallbacks.Stop();
        _voteFinished();
    }

    public bool CanOpenVote()
    {
        return IsVoteOpen;
    }

    public void UpdateFrameTimer(float deltaSec)
    {
        _frameCallbacks.Update(deltaSec);
    }

    public void TickTimers(float deltaSec)
    {
        _tickCallbacks.Tick(deltaSec);
    }

    /// <summary>
    /// Cooldown minus elapsed time rounded up: cooldown 300 and elapsed 120.4 give 300 - 121 = 179.
    /// When that is zero or negative, as with elapsed 305, the timer is set to 1 instead.
    /// </summary>
    void ResetCooldown()
    {
        int remainingCooldown = GetCooldown() - (int)Math.Ceiling(Clock.GetElapsedTime());
        if (remainingCooldown > 0)
        {
            SetTimerValue(remainingCooldown);
        }
        else
        {
            SetTimerValue(1f);
        }
    }

    #endregion

    #region Private Members

    /// <summary>
    /// Starts true and is set true by FinishVote and by CloseVote after an end request; only
    /// CloseVote without one sets it false. The presenter also reads and writes it.
    /// </summary>
    public bool IsVoteOpen;

    FrameCallbackRegistry _frameCallbacks;
    TickCallbackRegistry _tickCallbacks;

    /// <summary>
    /// Set by RequestEndVote, read by CloseVote, cleared by RestartTimer.
    /// </summary>
    bool _endRequested;
    int _currentVoteCount;

    Action<int> _voteCount;
    Action _timerReset;
    Action _voteFinished;
    Action _voteClosed;
    Action<FasterList<bool>, int> _votesChanged;

    ShipStats _clock;
    ServiceLifetimeManager _lifetimeManager;

    int _voteTimeout;
    int _warningTime;
    int _minimumVoteTime;
    int _cooldown;

    #endregion
}
