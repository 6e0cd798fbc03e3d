/// <summary>
/// A type named by text (GetText). A generic parameter (IsGenericParameter) is the type argument at index GetTypeArgumentIndex, or, when
/// GetTypeArgumentIndex is -1, the method type argument at index GetMethodArgumentIndex, and its text gives only the array, pointer and
/// by-ref modifiers to put on it (e.g. "T[]"). Otherwise the text is a name for Type.GetType, and
/// with generic argument tokens (GetGenericArguments) the type is instantiated with them (HasGenericArguments).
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

	public string GetText()
	{
		return text;
	}

	public bool IsGenericParameter()
	{
		return genericParameter;
	}

	public int GetTypeArgumentIndex()
	{
		return typeArgumentIndex;
	}

	public int GetMethodArgumentIndex()
	{
		return methodArgumentIndex;
	}

	public bool HasGenericArguments()
	{
		return arguments.Length > 0;
	}

	public TypeToken[] GetGenericArguments()
	{
		return arguments;
	}
}
