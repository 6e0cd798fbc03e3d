using System;
using Svelto.DataStructures;

/// <summary>
/// Collects the ids of things the player changed; each change tells the listeners, and TakeChangedIds hands
/// over the ids collected since it was last called.
/// </summary>
internal sealed class ChangeTracker
{
	FasterList<int> changed = new FasterList<int>();
	Action onChanged = delegate { };

	public void AddChangeListener(Action listener)
	{
		onChanged += listener;
	}

	public void RecordChange(int id)
	{
		changed.Add(id);
		onChanged();
	}

	public FasterList<int> TakeChangedIds()
	{
		FasterList<int> ids = changed;
		changed = new FasterList<int>();
		return ids;
	}
}
