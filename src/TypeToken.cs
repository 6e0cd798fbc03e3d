/// <summary>
/// An entry of the method stream's type table. Kind 0 (GetKind) carries a metadata token of the
/// invoker's module (GetValue); any other kind carries a TypeReference (GetReference). A generic argument of a
/// TypeReference is a token whose value (GetValue) is the argument's own type token.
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

	public int GetKind()
	{
		return kind;
	}

	public int GetValue()
	{
		return value;
	}

	public object GetReference()
	{
		return reference;
	}
}
