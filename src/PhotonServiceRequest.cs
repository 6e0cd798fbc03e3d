/// <summary>
/// A request to the lobby's services.
/// </summary>
internal abstract class PhotonServiceRequest<T> : PhotonRequestBase2<T>
{
	protected PhotonServiceRequest(string errorTitle, string errorBody, int retries) : base(errorTitle, errorBody, retries)
	{
	}
}
