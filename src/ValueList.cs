using System.Collections.Generic;

/// <summary>
/// A list of values; MethodInvoker keeps its evaluation stack in one, the top at the end.
/// </summary>
internal sealed class ValueList<T> : List<T>
{
	/// <summary>
	/// Empties the list.
	/// </summary>
	public void Reset()
	{
		Clear();
	}
}
