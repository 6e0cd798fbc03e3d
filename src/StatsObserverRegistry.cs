using System.Collections.Generic;

/// <summary>
/// Counts the items each team scores and tells the team's observers its new count.
/// </summary>
internal sealed class StatsObserverRegistry
{
	public delegate void StatsChangedHandler(float value);

	readonly Dictionary<int, StatsChangedHandler> observers = new Dictionary<int, StatsChangedHandler>();
	readonly Dictionary<int, float> counts = new Dictionary<int, float>();

	public void RegisterObserver(int teamId, StatsChangedHandler handler)
	{
		StatsChangedHandler registered;
		observers.TryGetValue(teamId, out registered);
		observers[teamId] = registered + handler;
	}

	/// <summary>
	/// The team with the id scores an item.
	/// </summary>
	public void Dispatch(int teamId)
	{
		float count;
		counts.TryGetValue(teamId, out count);
		counts[teamId] = ++count;
		StatsChangedHandler handler;
		if (observers.TryGetValue(teamId, out handler) && handler != null)
			handler(count);
	}
}
