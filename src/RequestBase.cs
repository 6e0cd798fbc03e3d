/// <summary>
/// A request to the social server.
/// </summary>
internal abstract class RequestBase<T> : PhotonRequestBase2<T>
{
	protected RequestBase(string errorTitle, string errorBody, int retries) : base(errorTitle, errorBody, retries)
	{
	}

	protected override ServiceConnection Connection
	{
		get { return ServiceConnection.Social; }
	}
}
