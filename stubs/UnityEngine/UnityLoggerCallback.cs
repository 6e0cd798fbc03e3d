// Stand-in for the engine-side log hook: hands every engine log message, with the calling thread, to the added loggers.
using System;
using System.Threading;
using UnityEngine;

internal static class UnityLoggerCallback
{
	public static void AddLogger(Action<string, string, LogType, Thread> logger)
	{
		Application.logMessageReceivedThreaded += (message, stackTrace, type) => logger(message, stackTrace, type, Thread.CurrentThread);
	}
}
