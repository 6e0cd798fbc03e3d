namespace Utility
{
	/// <summary>
	/// The game's log: every line goes to the engine log, where ErrorLogRouter and the host see it.
	/// </summary>
	internal static class Console
	{
		public static void Log(string message)
		{
			UnityEngine.Debug.Log(message);
		}

		public static void LogWarning(string message)
		{
			UnityEngine.Debug.LogWarning(message);
		}

		/// <summary>
		/// With showStack the caller's stack is logged after the message.
		/// </summary>
		public static void LogError(string message, bool showStack)
		{
			UnityEngine.Debug.LogError(showStack ? message + System.Environment.NewLine + System.Environment.StackTrace : message);
		}

		public static void LogError(string message, string stackTrace)
		{
			UnityEngine.Debug.LogError(message + System.Environment.NewLine + stackTrace);
		}

		public static void LogException(System.Exception exception)
		{
			UnityEngine.Debug.LogException(exception);
		}
	}
}
