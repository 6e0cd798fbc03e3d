/*
 * Six bool target status flags plus a TargetType kind; every flag is false in a default instance.
 */
using Simulation.Hardware.Weapons;

internal struct TargetFlags
{
	public bool HasTarget;

	public bool IsVisible;

	public bool IsBlocked;

	public bool IsFiring;

	public bool IsLockedOn;

	public bool IsDisabled;

	public TargetType TargetKind;
}
