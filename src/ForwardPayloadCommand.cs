/*
 * Command that takes a ScoreChangedPayload through Inject and, when executed, passes its player id
 * and score to the injected MessageBus.
 */
using Svelto.Command;
using Svelto.IoC;

internal sealed class ForwardPayloadCommand : ICommand, Svelto.Command.Dispatcher.IInjectableCommand, IInjectableCommand<object>
{
	ScoreChangedPayload payload;

	[Inject]
	internal MessageBus Forwarder { private get; set; }

	public ICommand Inject(object dependency)
	{
		// Inject must run before Execute, and any dependency that is not a ScoreChangedPayload
		// leaves payload null.
		payload = dependency as ScoreChangedPayload;
		return this;
	}

	public void Execute()
	{
		Forwarder.RaiseScoreChanged(payload.PlayerId, payload.Score);
	}
}
