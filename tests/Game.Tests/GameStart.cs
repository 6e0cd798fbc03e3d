using System.Collections.Generic;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Game.Tests
{
	/// <summary>
	/// Starts the game as the engine does and records its log.
	/// </summary>
	internal sealed class GameStart
	{
		public readonly GameObject Scene;
		public readonly PlaceholderContext Context;
		public readonly List<string> Log = new List<string>();

		public GameStart()
		{
			// Messages from every thread are kept, so tests can search the log after running
			// frames.
			Application.logMessageReceivedThreaded += (message, stackTrace, type) => Log.Add(message);
			Scene = new GameObject("Context");
			Context = Scene.AddComponent<PlaceholderContext>();
		}

		public GameCompositionRoot Root
		{
			get { return Context.CompositionRoot; }
		}

		public T Get<T>() where T : class
		{
			return Root.Container.Build<T>();
		}

		public static void RunFrames(int count)
		{
			for (int i = 0; i < count; i++)
				PlayerLoop.RunFrame();
		}

		/// <summary>
		/// Stops at frameLimit even if startup has not finished; a result equal to the limit means
		/// startup may not be done.
		/// </summary>
		public int RunUntilStarted(int frameLimit)
		{
			int frames = 0;
			while (!Root.IsStartupDone && frames < frameLimit)
			{
				PlayerLoop.RunFrame();
				frames++;
			}
			return frames;
		}
	}
}
