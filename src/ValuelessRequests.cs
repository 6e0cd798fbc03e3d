/// <summary>
/// A lobby request whose answer carries no value.
/// </summary>
internal abstract class PhotonRequestBase : ServiceAnswerRequest2
{
	protected PhotonRequestBase(string errorTitle, string errorBody, int retries) : base(errorTitle, errorBody, retries)
	{
	}
}

/// <summary>
/// A social-server request whose answer carries no value.
/// </summary>
internal abstract class ValuelessSocialRequest : PhotonRequestBase
{
	protected ValuelessSocialRequest(string errorTitle, string errorBody, int retries) : base(errorTitle, errorBody, retries)
	{
	}

	protected override ServiceConnection Connection
	{
		get { return ServiceConnection.Social; }
	}
}
