/// <summary>
/// A type named by text (squ). A generic parameter (sqw) is the type argument at index sre, or, when
/// sre is -1, the method type argument at index src, and its text gives only the array, pointer and
/// by-ref modifiers to put on it (e.g. "T[]"). Otherwise the text is a name for Type.GetType, and
/// with generic argument tokens (sra) the type is instantiated with them (sqy).
/// </summary>
internal sealed class TypeReference
{
	private readonly string text;
	private readonly bool genericParameter;
	private readonly int typeArgumentIndex;
	private readonly int methodArgumentIndex;
	private readonly TypeToken[] arguments;

	public TypeReference(string text, bool genericParameter, int typeArgumentIndex, int methodArgumentIndex, TypeToken[] arguments)
	{
		this.text = text;
		this.genericParameter = genericParameter;
		this.typeArgumentIndex = typeArgumentIndex;
		this.methodArgumentIndex = methodArgumentIndex;
		this.arguments = arguments;
	}

	public string squ()
	{
		return text;
	}

	public bool sqw()
	{
		return genericParameter;
	}

	public int sre()
	{
		return typeArgumentIndex;
	}

	public int src()
	{
		return methodArgumentIndex;
	}

	public bool sqy()
	{
		return arguments.Length > 0;
	}

	public TypeToken[] sra()
	{
		return arguments;
	}
}
