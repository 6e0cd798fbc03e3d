/// <summary>
/// A parameter of a virtualized method: its type token (zoy) and whether it is passed by ref (zpa).
/// </summary>
internal sealed class ParameterDescriptor
{
	private readonly int typeToken;
	private readonly bool byRef;

	public ParameterDescriptor(int typeToken, bool byRef)
	{
		this.typeToken = typeToken;
		this.byRef = byRef;
	}

	public int zoy()
	{
		return typeToken;
	}

	public bool zpa()
	{
		return byRef;
	}
}
