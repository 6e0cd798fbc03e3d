namespace WebServices
{
	/// <summary>
	/// Its code marks log messages of web-service failures the game cannot recover from.
	/// </summary>
	internal sealed class UnrecoverableWebServicesException : System.Exception
	{
		public const string CODE_ERROR = "WS-UNRECOVERABLE";
	}

	internal sealed class QuitDueToMaintenanceException : System.Exception
	{
		public const string CODE_ERROR = "WS-MAINTENANCE";
	}
}
