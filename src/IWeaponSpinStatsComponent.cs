/// <summary>
/// How long a spinning weapon takes to spin up and down, and its cooldown before the first shot.
/// </summary>
internal interface IWeaponSpinStatsComponent
{
	float spinUpTime { get; set; }
	float spinDownTime { get; set; }
	float spinInitialCooldown { get; set; }
}
