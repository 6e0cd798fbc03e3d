/*
 * Connects the surrender vote timer to its view. After injection it subscribes to the timer's
 * vote, reset and tick callbacks, and it removes the same set on framework destruction. While the
 * timer's IsVoteOpen flag is false, yes or no input casts a vote through SubmitVoteCommand, and
 * expiry of the tick timer casts a no vote. Timer callbacks drive the view's window, vote display,
 * countdown and sounds. Tick forwards frame time to the timer's tick registry.
 */
using Simulation;
using Svelto.Context;
using Svelto.DataStructures;
using Svelto.IoC;
using Svelto.Tasks;
using Svelto.Ticker;
using System.Collections;

internal sealed class SurrenderVotePresenter : IWaitForFrameworkDestruction, Svelto.ES.Legacy.IComponent, IDependencyInjectable, ITickable, ITickableBase, ICharacterInputListener, ICharacterInputHandler
{
    #region Injections

    [Inject]
    internal TargetRegistry TeamStore
    {
        private get
        {
            return _teamStore;
        }
        set
        {
            _teamStore = value;
        }
    }

    [Inject]
    internal SurrenderVoteTimer VoteTimer
    {
        private get
        {
            return _voteTimer;
        }
        set
        {
            _voteTimer = value;
        }
    }

    [Inject]
    internal CommandFactory CommandBuilder
    {
        private get
        {
            return _commandBuilder;
        }
        set
        {
            _commandBuilder = value;
        }
    }

    #endregion

    #region IEngine

    /// <summary>
    /// Each subscription here has a matching removal in OnFrameworkDestroyed; adding a callback to
    /// one list and not the other would leave it attached to the timer after destruction.
    /// </summary>
    void IDependencyInjectable.OnDependenciesInjected()
    {
        VoteTimer.AddVotesChangedListener(OnVotesChanged);
        VoteTimer.AddVoteCountListener(ShowVoteWindow);
        VoteTimer.AddTimerResetListener(HideVoteWindow);
        VoteTimer.AddVoteFinishedListener(OnVoteFinished);
        VoteTimer.AddVoteClosedListener(OnVoteClosed);
        VoteTimer.AddTickCallback(OnVoteTimeExpired);
        VoteTimer.AddTimerTickCallback(OnTimerTicked);
    }

    void IWaitForFrameworkDestruction.OnFrameworkDestroyed()
    {
        VoteTimer.RemoveVotesChangedListener(OnVotesChanged);
        VoteTimer.RemoveVoteCountListener(ShowVoteWindow);
        VoteTimer.RemoveTimerResetListener(HideVoteWindow);
        VoteTimer.RemoveVoteFinishedListener(OnVoteFinished);
        VoteTimer.RemoveVoteClosedListener(OnVoteClosed);
        VoteTimer.RemoveTickCallback(OnVoteTimeExpired);
        VoteTimer.RemoveTimerTickCallback(OnTimerTicked);
    }
    #endregion

    #region Input Handling

    /// <summary>
    /// Input counts only while IsVoteOpen is false. The yes channel is checked first, so input with
    /// both channels above zero votes yes. Setting IsVoteOpen true before casting makes later input
    /// ignored until the timer clears the flag again.
    /// </summary>
    public void HandleCharacterInput(CharacterInputData input)
    {
        if (VoteTimer.IsVoteOpen == false)
        {
            if (input.data[YES_INPUT_INDEX] > 0f)
            {
                _votesCast++;
                VoteTimer.IsVoteOpen = true;
                CastVote(true);
            }
            else if (input.data[NO_INPUT_INDEX] > 0f)
            {
                _votesCast++;
                VoteTimer.IsVoteOpen = true;
                CastVote(false);
            }
        }
    }

    #endregion

    #region Event Handling

    /// <summary>
    /// Submits the vote, then FinishVote sets IsVoteOpen, stops the tick registry and raises the
    /// vote-finished listeners before OnVoteFinished is called here as well.
    /// </summary>
    void CastVote(bool vote)
    {
        CommandBuilder.Build<SubmitVoteCommand>().Inject(vote).Execute();
        VoteTimer.FinishVote();
        OnVoteFinished();
    }

    /// <summary>
    /// The list must be non-empty: its last entry, the newest vote, picks which of the two sounds
    /// plays.
    /// </summary>
    void OnVotesChanged(FasterList<bool> votes, int numberOfVotesChanged)
    {
        _view.UpdateVotes(votes, numberOfVotesChanged);

        if (votes[votes.Count - 1])
        {
            Fabric.EventManager.Instance.PostEvent(StringTable2.Get(462341196), Fabric.EventAction.PlaySound);
        }
        else
        {
            Fabric.EventManager.Instance.PostEvent(StringTable2.Get(462341204), Fabric.EventAction.PlaySound);
        }
    }

    /// <summary>
    /// The countdown display updates only while IsVoteOpen is false.
    /// </summary>
    void OnTimerTicked(double time)
    {
        if (VoteTimer.CanOpenVote() == false)
        {
            _view.UpdateTimer(time);
        }
    }

    /// <summary>
    /// When the tick timer expires and input has not yet set IsVoteOpen, a no vote is cast for the
    /// player.
    /// </summary>
    void OnVoteTimeExpired()
    {
        if (VoteTimer.CanOpenVote() == false)
        {
            CastVote(false);
        }
    }

    /// <summary>
    /// Registered as the vote-count listener, so it runs when the timer's CloseVote reports the
    /// vote time.
    /// </summary>
    void ShowVoteWindow(int voteTime)
    {
        _view.ShowTimer();
        _view.Show(voteTime);
        Fabric.EventManager.Instance.PostEvent(StringTable2.Get(462341245), Fabric.EventAction.PlaySound);
    }

    void HideVoteWindow()
    {
        TaskRunner.Instance.Run(HideAfterDelay);
    }

    private IEnumerator HideAfterDelay()
    {
        // Waits two seconds before the closing sound plays and the window hides; a window unbound
        // meanwhile is gone already.
        yield return new WaitForSecondsEnumerator(2f);
        if (_view == null)
            yield break;
        Fabric.EventManager.Instance.PostEvent(StringTable2.Get(462341161), Fabric.EventAction.PlaySound);
        _view.Hide();
    }

    void OnVoteFinished()
    {
        _view.PlayerVoted();
    }

    void OnVoteClosed()
    {
        _view.PlayerInitiatedVote();
    }

    #endregion

    #region ITickable

    /// <summary>
    /// Only the tick registry advances here; the frame registry advances through UpdateFrameTimer,
    /// which this class does not call.
    /// </summary>
    public void Tick(float deltaSec)
    {
        VoteTimer.TickTimers(deltaSec);
    }

    #endregion

    #region Surrender Vote View Set

    public void BindView(SurrenderVoteView surrenderVoteView)
    {
        _view = surrenderVoteView;
    }

    /// <summary>
    /// Clears the view whatever argument is passed. Callbacks other than HideAfterDelay use _view
    /// without a null check, so they need a bound view.
    /// </summary>
    public void UnbindView(SurrenderVoteView surrenderVoteView)
    {
        _view = null;
    }
    #endregion

    #region Private Members

    const int YES_INPUT_INDEX = 19;
    const int NO_INPUT_INDEX = 20;

    SurrenderVoteView _view;
    int _votesCast;

    TargetRegistry _teamStore;
    SurrenderVoteTimer _voteTimer;
    CommandFactory _commandBuilder;

    #endregion
}
