/// <summary>
/// A request to the web services.
/// </summary>
internal abstract class WebServiceRequest<T> : PhotonRequestBase2<T>
{
	protected WebServiceRequest(string errorTitle, string errorBody, int retries) : base(errorTitle, errorBody, retries)
	{
	}

	protected override ServiceConnection Connection
	{
		get { return ServiceConnection.WebServices; }
	}
}
