/// <summary>
/// The player a weapon belongs to, once it has one.
/// </summary>
internal interface IOwnerInfoComponent
{
	bool hasOwner();
	int getOwner();
}
