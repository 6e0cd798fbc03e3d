/// <summary>
/// Where a spawn or a bonus comes from.
/// </summary>
internal enum OwnerReference
{
	Local,
	AIProjectile,
	EnergyPackM
}
