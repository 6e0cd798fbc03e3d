/// <summary>
/// The sizes an item comes in, from the smallest; NotAWeapon for items that are no weapon.
/// </summary>
internal enum ItemSize
{
	NotAWeapon,
	Tiny,
	Small,
	Medium,
	Large,
	Huge,
	Mega
}
