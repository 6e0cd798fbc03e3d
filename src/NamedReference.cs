/// <summary>
/// Readonly pair; a default instance has a null Name and a default Target.
/// </summary>
internal struct NamedReference
{
	public readonly string Name;

	public readonly ComponentRef Target;

	public NamedReference(string name, ComponentRef target)
	{
		Name = name;
		Target = target;
	}
}
