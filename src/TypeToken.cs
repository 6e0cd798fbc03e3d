/// <summary>
/// An entry of the method stream's type table. Kind 0 (vxp) carries a metadata token of the
/// invoker's module (vxr); any other kind carries a TypeReference (vxt). A generic argument of a
/// TypeReference is a token whose value (vxr) is the argument's own type token.
/// </summary>
internal sealed class TypeToken
{
	private readonly int kind;
	private readonly int value;
	private readonly object reference;

	public TypeToken(int kind, int value, object reference)
	{
		this.kind = kind;
		this.value = value;
		this.reference = reference;
	}

	public int vxp()
	{
		return kind;
	}

	public int vxr()
	{
		return value;
	}

	public object vxt()
	{
		return reference;
	}
}
