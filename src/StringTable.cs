/// <summary>
/// The game's string tables, one instance per table type. No texts are held in this build, so a
/// lookup answers its key.
/// </summary>
internal abstract class StringTableBase<T> where T : StringTableBase<T>, new()
{
	static T instance;

	public static T Instance
	{
		get
		{
			if (instance == null)
				instance = new T();
			return instance;
		}
	}

	public string GetString(string key)
	{
		return key;
	}

	/// <summary>
	/// The key's text with every token in it replaced by the value.
	/// </summary>
	public string GetReplaceString(string key, string token, string value)
	{
		return GetString(key).Replace(token, value);
	}
}

internal sealed class StringTable : StringTableBase<StringTable>
{
}
