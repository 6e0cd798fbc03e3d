/// <summary>
/// A pair of characters: the profanity filter's rule that input letter X may be read as Y.
/// </summary>
internal struct TwoDimensionKey
{
	public readonly char X;
	public readonly char Y;

	public TwoDimensionKey(char x, char y)
	{
		X = x;
		Y = y;
	}
}
