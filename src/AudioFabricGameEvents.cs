/// <summary>
/// The game's audio events.
/// </summary>
internal enum AudioFabricGameEvents
{
	SubMenuSwap,
	CubeRotate,
	MechLegStep,
	MechLegStepAi,
	WeaponHit,
	WeaponMiss,
	FusionTowerRebuild
}
