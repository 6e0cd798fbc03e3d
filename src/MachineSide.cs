/// <summary>
/// Sides of a machine.
/// </summary>
internal enum MachineSide
{
	Center,
	Left,
	Right
}
