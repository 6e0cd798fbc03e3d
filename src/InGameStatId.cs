/// <summary>
/// Ids of the statistics kept during a match.
/// </summary>
internal enum InGameStatId
{
	DestroyedCubes
}
