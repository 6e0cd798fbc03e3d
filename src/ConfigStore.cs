using System.Collections.Generic;

/// <summary>
/// The client's settings, by key: the remote log host points at this machine, and the user is
/// the one the stand-in servers hold.
/// </summary>
internal static class ConfigStore
{
	static readonly Dictionary<string, object> settings = new Dictionary<string, object>
	{
		// The remote log host: host and port, then the mark of a log address.
		{ "462404590", "127.0.0.1:9999:462399259" },
		{ "username", "player" },
		{ "globalChatChannels", new[] { "general" } }
	};

	/// <summary>
	/// value is the default of T when the key has no setting.
	/// </summary>
	public static bool TryGet<T>(string key, out T value)
	{
		object setting;
		bool found = settings.TryGetValue(key, out setting);
		value = found ? (T)setting : default(T);
		return found;
	}
}
