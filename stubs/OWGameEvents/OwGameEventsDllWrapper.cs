// Stand-in for the native game-events library (OWGameEvents) and its wrapper: it keeps each session it opens with its categories and keys, the info values committed to it and the events triggered on it, so they can be read back.
using System;
using System.Collections.Generic;

namespace OWGameEvents
{
	public static class OwGameEventsDllWrapper
	{
		public const int Ok = 0;
		public const int NoSession = 1;
		public const int NoTransaction = 2;
		public const int UnknownKey = 3;

		/// <summary>
		/// An info key: its name and the size of the values it takes.
		/// </summary>
		public struct Key
		{
			public string Name;
			public uint Size;
		}

		/// <summary>
		/// A category of info keys, as handed to the library when a session is created.
		/// </summary>
		public sealed class OwGameInfoCategory : IDisposable
		{
			internal readonly string name;
			internal readonly Key[] keys;
			internal bool disposed;

			public OwGameInfoCategory(string name, Key[] keys)
			{
				this.name = name;
				this.keys = (Key[])keys.Clone();
			}

			public void Dispose()
			{
				disposed = true;
			}
		}

		public struct OwGameEvent
		{
			public string Name;
			public string Data;

			public void SetName(string name)
			{
				Name = name;
			}

			public void SetData(string data)
			{
				Data = data;
			}
		}

		/// <summary>
		/// A session: the game it reports on, the size of each key by category, the info values
		/// committed so far by category and key, and the events in the order triggered.
		/// </summary>
		public sealed class Session
		{
			public uint GameId;
			public readonly Dictionary<string, Dictionary<string, uint>> Keys = new Dictionary<string, Dictionary<string, uint>>();
			public readonly Dictionary<string, Dictionary<string, string>> Info = new Dictionary<string, Dictionary<string, string>>();
			public readonly List<OwGameEvent> Events = new List<OwGameEvent>();
			public bool Closed;
			internal List<KeyValuePair<string, KeyValuePair<string, string>>> transaction;
		}

		static readonly Dictionary<IntPtr, Session> sessions = new Dictionary<IntPtr, Session>();
		static int lastHandle;

		/// <summary>
		/// The name the library logs under once its logger is on; null while it is off.
		/// </summary>
		public static string LoggerName { get; private set; }

		/// <summary>
		/// The sessions opened so far, oldest first.
		/// </summary>
		public static IEnumerable<Session> Sessions
		{
			get { return sessions.Values; }
		}

		public static Session GetSession(IntPtr handle)
		{
			Session session;
			return sessions.TryGetValue(handle, out session) ? session : null;
		}

		public static int owgame_events_turn_on_logger(string name)
		{
			LoggerName = name;
			return Ok;
		}

		/// <summary>
		/// Opens a session with the first count categories and their keys, copied as they are now,
		/// and hands back its handle.
		/// </summary>
		public static int owgame_events_create(uint gameId, uint count, OwGameInfoCategory[] categories, ref IntPtr handle)
		{
			Session session = new Session { GameId = gameId };
			for (int i = 0; i < count; i++)
			{
				if (categories[i].disposed)
					throw new ObjectDisposedException(categories[i].name);
				Dictionary<string, uint> keys = new Dictionary<string, uint>();
				foreach (Key key in categories[i].keys)
					keys[key.Name] = key.Size;
				session.Keys[categories[i].name] = keys;
				session.Info[categories[i].name] = new Dictionary<string, string>();
			}
			handle = new IntPtr(++lastHandle);
			sessions[handle] = session;
			return Ok;
		}

		public static int owgame_events_close(IntPtr handle)
		{
			Session session = Open(handle);
			if (session == null)
				return NoSession;
			session.Closed = true;
			return Ok;
		}

		/// <summary>
		/// Values set from here on are kept only once the transaction is committed.
		/// </summary>
		public static int owgame_events_begin_info_transaction(IntPtr handle)
		{
			Session session = Open(handle);
			if (session == null)
				return NoSession;
			session.transaction = new List<KeyValuePair<string, KeyValuePair<string, string>>>();
			return Ok;
		}

		public static int owgame_events_commit_info_transaction(IntPtr handle)
		{
			Session session = Open(handle);
			if (session == null)
				return NoSession;
			if (session.transaction == null)
				return NoTransaction;
			foreach (KeyValuePair<string, KeyValuePair<string, string>> value in session.transaction)
				session.Info[value.Key][value.Value.Key] = value.Value.Value;
			session.transaction = null;
			return Ok;
		}

		/// <summary>
		/// The value goes into the open transaction; a key the session was not created with is
		/// refused.
		/// </summary>
		public static int owgame_events_set_info_key(IntPtr handle, string category, string key, uint length, string value)
		{
			Session session = Open(handle);
			if (session == null)
				return NoSession;
			if (session.transaction == null)
				return NoTransaction;
			Dictionary<string, uint> keys;
			if (!session.Keys.TryGetValue(category, out keys) || !keys.ContainsKey(key))
				return UnknownKey;
			session.transaction.Add(new KeyValuePair<string, KeyValuePair<string, string>>(category, new KeyValuePair<string, string>(key, value)));
			return Ok;
		}

		public static int owgame_events_trigger_event(IntPtr handle, ref OwGameEvent gameEvent)
		{
			Session session = Open(handle);
			if (session == null)
				return NoSession;
			session.Events.Add(gameEvent);
			return Ok;
		}

		static Session Open(IntPtr handle)
		{
			Session session = GetSession(handle);
			return session == null || session.Closed ? null : session;
		}
	}
}
