/// <summary>
/// Codes that mark log messages of connection failures the game cannot recover from.
/// </summary>
internal sealed class UnmanagedPhotonErrorException : System.Exception
{
	public const string CODE_ERROR = "PHOTON-UNMANAGED";
}

internal sealed class ImpossibleToConnectException : System.Exception
{
	public const string CODE_ERROR = "CONNECT-IMPOSSIBLE";
}

internal sealed class DuplicateLoginException : System.Exception
{
	public const string CODE_ERROR = "LOGIN-DUPLICATE";
}

internal sealed class PhotonConnectionException : System.Exception
{
	public const string CODE_ERROR = "PHOTON-CONNECTION";
}
