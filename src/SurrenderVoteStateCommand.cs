using Simulation.Hardware.Weapons;
using Svelto.Command;
using Svelto.DataStructures;
using Svelto.IoC;

/// <summary>
/// Applies the battle server's surrender vote changes to the vote timer. A vote the local player
/// opened has its vote in already, so it closes for that player at once; an ended vote restarts
/// the timer for the seconds until the next.
/// </summary>
internal sealed class SurrenderVoteStateCommand : IInjectableCommand<SurrenderVoteState>
{
	SurrenderVoteState state;

	[Inject]
	internal SurrenderVoteTimer VoteTimer { private get; set; }

	[Inject]
	internal TargetRegistry Players { private get; set; }

	[Inject]
	internal ShipStats Clock { private get; set; }

	public ICommand Inject(SurrenderVoteState voteState)
	{
		state = voteState;
		return this;
	}

	public void Execute()
	{
		if (state.Kind == SurrenderVoteState.Opened)
		{
			if (Players.IsLocalPlayer(TargetType.Player, state.PlayerId))
				VoteTimer.RequestEndVote();
			VoteTimer.CloseVote(state.Seconds);
		}
		else if (state.Kind == SurrenderVoteState.VotesCast)
		{
			FasterList<bool> votes = new FasterList<bool>();
			foreach (bool vote in state.Votes)
				votes.Add(vote);
			VoteTimer.NotifyVotesChanged(votes);
		}
		else
		{
			VoteTimer.RestartTimer(Clock.GetElapsedTime(), state.Seconds);
		}
	}
}
