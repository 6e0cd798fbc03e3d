/// <summary>
/// The kinds of movement part a robot moves by.
/// </summary>
internal enum MovementCategory
{
	Wheel,
	Wing,
	Hover,
	InsectLeg,
	MechLeg
}
