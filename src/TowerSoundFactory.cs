/// <summary>
/// Makes the sounds of towers.
/// </summary>
internal interface TowerSoundFactory
{
}
