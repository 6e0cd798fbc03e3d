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
}

internal sealed class StringTable : StringTableBase<StringTable>
{
}
