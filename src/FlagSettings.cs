/// <summary>
/// The player's movement toggles.
/// </summary>
internal struct FlagSettings
{
	public bool StrafeRunToggle;
	public bool DodgeToggle;
	public bool BarrelRollToggle;
}
