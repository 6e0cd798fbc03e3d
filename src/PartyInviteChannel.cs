using System;
using System.Collections.Generic;

/// <summary>
/// The chat's command line: handlers registered under a command name run when a player types
/// that command; errors and alerts are written to the chat, which in this host is the game's log.
/// </summary>
internal sealed class PartyInviteChannel : IAlertManager
{
	internal sealed class ChannelSettings
	{
		internal enum ChannelMode
		{
			Command,
			Initialization
		}
	}

	sealed class Callback
	{
		public Func<string, bool> handler;
		public int minArguments;
		public int maxArguments;
	}

	readonly Dictionary<string, Callback> callbacks = new Dictionary<string, Callback>();

	public void RegisterInterfaceCallback(string command, ChannelSettings.ChannelMode mode, string description, Func<string, bool> handler, int minArguments, int maxArguments)
	{
		callbacks[command] = new Callback { handler = handler, minArguments = minArguments, maxArguments = maxArguments };
	}

	public void UnregisterInterfaceCallback(string command)
	{
		callbacks.Remove(command);
	}

	/// <summary>
	/// Runs a typed line, "command arguments...": false when no handler takes the command, the
	/// argument count is out of its range, or the handler refuses the arguments.
	/// </summary>
	public bool RunCommand(string line)
	{
		string[] words = line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
		Callback callback;
		if (words.Length == 0 || !callbacks.TryGetValue(words[0], out callback))
			return false;
		int count = words.Length - 1;
		if (count < callback.minArguments || count > callback.maxArguments)
			return false;
		return callback.handler(string.Join(" ", words, 1, count));
	}

	public void OnInterfaceError(string error)
	{
		Utility.Console.LogWarning(error);
	}

	public void OnAlert(string alert)
	{
		Utility.Console.Log(alert);
	}
}
