using Svelto.DataStructures;

/// <summary>
/// The ids of changes to save; the answer hands the same ids back.
/// </summary>
internal sealed class ChangeSet
{
	public readonly FasterList<int> Ids;

	public ChangeSet(FasterList<int> ids)
	{
		Ids = ids;
	}
}
