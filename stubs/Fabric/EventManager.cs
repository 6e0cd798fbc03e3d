// Stand-in for Fabric, the audio library: events posted to its event manager are kept in the order posted, since there is no sound to play.
using System.Collections.Generic;

namespace Fabric
{
	public enum EventAction
	{
		PlaySound,
		StopSound
	}

	public sealed class EventManager
	{
		static readonly EventManager instance = new EventManager();

		internal readonly List<string> posted = new List<string>();

		public static EventManager Instance
		{
			get { return instance; }
		}

		public bool PostEvent(string eventName)
		{
			posted.Add(eventName);
			return true;
		}

		/// <summary>
		/// Only playing is recorded.
		/// </summary>
		public bool PostEvent(string eventName, EventAction eventAction)
		{
			if (eventAction == EventAction.PlaySound)
				posted.Add(eventName);
			return true;
		}

		/// <summary>
		/// The data and the object the sound comes from change nothing without sound.
		/// </summary>
		public bool PostEvent(string eventName, EventAction action, object data, UnityEngine.GameObject source)
		{
			return PostEvent(eventName, action);
		}
	}
}
