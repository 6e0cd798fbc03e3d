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
		static readonly Dictionary<string, float> floats = new Dictionary<string, float>();

		public static bool HasKey(string key)
		{
			return ints.ContainsKey(key) || floats.ContainsKey(key);
		}

		public static float GetFloat(string key)
		{
			float value;
			return floats.TryGetValue(key, out value) ? value : 0f;
		}

		public static void SetFloat(string key, float value)
		{
			floats[key] = value;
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
			floats.Clear();
		}
	}

	public static class Time
	{
		/// <summary>
		/// This is a fixed 1/60 s every frame, unlike Unity, where deltaTime is the measured frame
		/// time.
		/// </summary>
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
	/// Marks a private field the engine keeps with the object.
	/// </summary>
	[System.AttributeUsage(System.AttributeTargets.Field)]
	public sealed class SerializeField : System.Attribute
	{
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
