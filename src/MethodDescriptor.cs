/// <summary>
/// A virtualized method's signature as its record in the method stream gives it: the return type
/// token (GetReturnType), the parameters (GetParameters) and the number of local variables.
/// </summary>
internal sealed class MethodDescriptor
{
	private readonly int returnType;
	private readonly ParameterDescriptor[] parameters;
	private readonly int localCount;

	public MethodDescriptor(int returnType, ParameterDescriptor[] parameters, int localCount)
	{
		this.returnType = returnType;
		this.parameters = parameters;
		this.localCount = localCount;
	}

	public int GetReturnType()
	{
		return returnType;
	}

	public ParameterDescriptor[] GetParameters()
	{
		return parameters;
	}

	public int GetLocalCount()
	{
		return localCount;
	}
}
