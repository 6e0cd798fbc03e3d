using System;
using System.Collections.Generic;

/// <summary>
/// The cube limit tiers and the tier of the player's build, as the server gives them. Listeners
/// added once a value is known get it at once.
/// </summary>
internal sealed class CubeLimits : ISelectionSource, EntrySource
{
	IList<RangeEntry> tiers;
	uint tier;
	bool tierKnown;
	Action<uint> onTierChanged = delegate { };
	Action<IList<RangeEntry>> onTiersLoaded = delegate { };

	public void AddSelectionListener(Action<uint> listener)
	{
		onTierChanged += listener;
		if (tierKnown)
			listener(tier);
	}

	public void RemoveSelectionListener(Action<uint> listener)
	{
		onTierChanged -= listener;
	}

	/// <summary>
	/// The tiers come through the callback once loaded, at once if they already are.
	/// </summary>
	public void RequestEntries(Action<IList<RangeEntry>> onEntriesLoaded)
	{
		if (tiers != null)
			onEntriesLoaded(tiers);
		else
			onTiersLoaded += onEntriesLoaded;
	}

	public void SetTiers(IList<RangeEntry> tiers)
	{
		this.tiers = tiers;
		Action<IList<RangeEntry>> waiting = onTiersLoaded;
		onTiersLoaded = delegate { };
		waiting(tiers);
	}

	public void SetTier(uint tier)
	{
		this.tier = tier;
		tierKnown = true;
		onTierChanged(tier);
	}
}
