using Svelto.Command;
using Svelto.IoC;
using Svelto.ServiceLayer;

/// <summary>
/// After joining a clan, reads the player's own clan afresh into the cache.
/// </summary>
internal sealed class JoinClanTask : ICommand
{
	string clanName;

	[Inject]
	internal ServiceRequestFactory Requests { private get; set; }

	public ICommand Inject(string joinedClan)
	{
		clanName = joinedClan;
		return this;
	}

	public void Execute()
	{
		IRequestHandler2 request = ((IServiceRequestFactory)Requests).Create<IRequestHandler2>();
		request.SetForceRefresh(true);
		((IServiceRequest)request).Execute();
	}
}
