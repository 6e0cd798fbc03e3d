using System.Collections.Generic;

/// <summary>
/// Copies a dictionary's keys or values out in its enumeration order.
/// </summary>
internal static class CollectionHelpers
{
	public static TKey[] KeysToList<TKey, TValue>(IEnumerable<TKey> keys)
	{
		return new List<TKey>(keys).ToArray();
	}

	public static TValue[] ValuesToArray<TKey, TValue>(IEnumerable<TValue> values)
	{
		return new List<TValue>(values).ToArray();
	}
}
