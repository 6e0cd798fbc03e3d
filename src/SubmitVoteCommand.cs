using Network.Events;
using Svelto.Command;
using Svelto.IoC;

/// <summary>
/// Sends the local player's surrender vote to the battle server: 1 for yes, 0 for no, with the
/// battle time it was cast at.
/// </summary>
internal sealed class SubmitVoteCommand : IInjectableCommand<bool>
{
	bool vote;

	[Inject]
	internal INetworkCommandSender Network { private get; set; }

	[Inject]
	internal ShipStats Clock { private get; set; }

	public ICommand Inject(bool yes)
	{
		vote = yes;
		return this;
	}

	public void Execute()
	{
		Network.SendNetworkCommand(NetworkEvent.SurrenderVote, new IdTimeMessage(vote ? 1 : 0, (uint)Clock.GetElapsedTime()));
	}
}
