// Stand-in for the Unity engine's runtime services: PlayerPrefs (in memory), Time, Screen (a fixed size), Debug (to the console), Application and its log callback, and the legacy network BitStream.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum LogType
	{
		Error,
		Assert,
		Warning,
		Log,
		Exception
	}

	public static class PlayerPrefs
	{
		static readonly Dictionary<string, int> ints = new Dictionary<string, int>();

		public static bool HasKey(string key)
		{
			return ints.ContainsKey(key);
		}

		public static int GetInt(string key)
		{
			return GetInt(key, 0);
		}

		public static int GetInt(string key, int defaultValue)
		{
			int value;
			return ints.TryGetValue(key, out value) ? value : defaultValue;
		}

		public static void SetInt(string key, int value)
		{
			ints[key] = value;
		}

		public static void DeleteAll()
		{
			ints.Clear();
		}
	}

	public static class Time
	{
		public static float deltaTime { get { return 1f / 60f; } }

		public static float fixedDeltaTime { get { return 0.02f; } }

		public static float time { get; private set; }

		public static int frameCount { get; private set; }

		internal static void Advance()
		{
			time += deltaTime;
			frameCount++;
		}
	}

	/// <summary>
	/// The screen of a 1920 by 1080 display.
	/// </summary>
	public static class Screen
	{
		public static int width { get { return 1920; } }

		public static int height { get { return 1080; } }
	}

	/// <summary>
	/// The legacy networking's state stream; nothing is serialized through it here.
	/// </summary>
	public sealed class BitStream
	{
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Application.Write(Convert.ToString(message), string.Empty, LogType.Log);
		}

		public static void LogWarning(object message)
		{
			Application.Write(Convert.ToString(message), string.Empty, LogType.Warning);
		}

		public static void LogError(object message)
		{
			Application.Write(Convert.ToString(message), string.Empty, LogType.Error);
		}

		public static void LogException(Exception exception)
		{
			Application.Write(exception.GetType().Name + ": " + exception.Message, exception.StackTrace ?? string.Empty, LogType.Exception);
		}
	}

	public static class Application
	{
		public delegate void LogCallback(string condition, string stackTrace, LogType type);

		public static event LogCallback logMessageReceivedThreaded;

		public static bool isQuitting { get; private set; }

		public static void Quit()
		{
			isQuitting = true;
		}

		internal static void Write(string message, string stackTrace, LogType type)
		{
			Console.WriteLine(type == LogType.Log ? message : type + ": " + message);
			LogCallback callback = logMessageReceivedThreaded;
			if (callback != null)
				callback(message, stackTrace, type);
		}
	}
}
