/// <summary>
/// The descriptor of a slot that holds no weapon; network payloads start with one and read the
/// sent category and size into it.
/// </summary>
internal sealed class NoWeaponDescriptor : ItemDescriptor
{
	public NoWeaponDescriptor(ItemCategory category, ItemSize size) : base(category, size)
	{
	}

	public override bool isActivable
	{
		get { return false; }
	}
}
