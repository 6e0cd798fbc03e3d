/// <summary>
/// A parameter of a virtualized method: its type token (GetTypeToken) and whether it is passed by ref (IsByRef).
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

	public int GetTypeToken()
	{
		return typeToken;
	}

	public bool IsByRef()
	{
		return byRef;
	}
}
