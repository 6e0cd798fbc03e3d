/// <summary>
/// One shared empty array per element type.
/// </summary>
internal static class Empties<T>
{
	public static readonly T[] Array = new T[0];
}
