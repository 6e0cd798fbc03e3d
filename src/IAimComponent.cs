/// <summary>
/// Where the weapon is aimed.
/// </summary>
internal interface IAimComponent
{
	TargetingData GetTargetingData();
}
