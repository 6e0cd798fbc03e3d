using Svelto.DataStructures;

/// <summary>
/// The ids of changes to save; the answer hands the same ids back.
/// </summary>
internal sealed class bef
{
	public readonly FasterList<int> Ids;

	public bef(FasterList<int> ids)
	{
		Ids = ids;
	}
}
