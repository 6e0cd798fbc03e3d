using System;
using Svelto.IoC;
using Svelto.ServiceLayer;

/// <summary>
/// Hands the player's balance, as the web services hold it, to the one listener set; setting a
/// listener asks for the balance, and setting null clears it so a late answer reaches no one.
/// </summary>
internal sealed class PlayerBalance
{
	Action<long> listener;

	[Inject]
	internal IServiceRequestFactory RequestFactory { private get; set; }

	public void SetListener(Action<long> balanceListener)
	{
		listener = balanceListener;
		if (listener == null)
			return;
		RequestFactory.Create<BalanceRequest>().SetAnswer(new ServiceAnswer<long>(balance =>
		{
			if (listener != null)
				listener(balance);
		}, ErrorReporter.Report)).Execute();
	}
}
