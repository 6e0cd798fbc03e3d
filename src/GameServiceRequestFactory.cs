using Svelto.ServiceLayer;

/// <summary>
/// Creates the game's service requests.
/// </summary>
internal sealed class GameServiceRequestFactory : ServiceRequestFactory
{
	public GameServiceRequestFactory()
	{
		AddRelation<ServerTimeRequest, ServerTimeRequest>();
		AddRelation<bde, bde>();
	}
}
