using System.Collections.Generic;
using Svelto.DataStructures;

/// <summary>
/// Batches the cubes players destroy or damage on each tracked target, counted by player and cube
/// type. A batch goes out when its target asks for it or some seconds after the batch's first
/// cubes; whatever is pending also goes when a target's tracker is reset or the engine stops.
/// </summary>
internal abstract class BonusEngineBase
{
	const float SendDelay = 5f;

	protected readonly Dictionary<int, BonusTracker> trackers = new Dictionary<int, BonusTracker>();

	/// <summary>
	/// The cubes pending for one target, and the seconds its batch has waited, below zero while no
	/// batch waits.
	/// </summary>
	protected sealed class BonusTracker
	{
		readonly Dictionary<int, Dictionary<uint, uint>> pending;
		internal float timer;

		public BonusTracker(Dictionary<int, Dictionary<uint, uint>> pending, float timer)
		{
			this.pending = pending;
			this.timer = timer;
		}

		public Dictionary<int, Dictionary<uint, uint>> GetPendingRequests()
		{
			return pending;
		}

		public float GetTimer()
		{
			return timer;
		}
	}

	protected abstract void ProcessPendingRequests(Dictionary<int, Dictionary<uint, uint>> pendingRequests);

	protected void OnEngineReady()
	{
		trackers.Clear();
	}

	protected void OnEngineDestroyed()
	{
		foreach (BonusTracker tracker in new List<BonusTracker>(trackers.Values))
			ResetTracker(tracker);
	}

	/// <summary>
	/// Each chunk counts one cube of its type for the player.
	/// </summary>
	protected void AccumulateDamage(int playerId, FasterList<ChunkDamageInfo> chunks, Dictionary<int, Dictionary<uint, uint>> pendingRequests)
	{
		Dictionary<uint, uint> counts;
		if (!pendingRequests.TryGetValue(playerId, out counts))
			pendingRequests[playerId] = counts = new Dictionary<uint, uint>();
		for (int i = 0; i < chunks.Count; i++)
		{
			uint cubeType = chunks[i].GetTypeInfo().cubeType.ID;
			uint count;
			counts.TryGetValue(cubeType, out count);
			counts[cubeType] = count + 1u;
		}
	}

	protected void StartTimer(BonusTracker tracker)
	{
		tracker.timer = 0f;
	}

	/// <summary>
	/// Sends what is pending, if anything, and stops the tracker's timer.
	/// </summary>
	protected void ResetTracker(BonusTracker tracker)
	{
		if (tracker.GetPendingRequests().Count > 0)
			ProcessPendingRequests(tracker.GetPendingRequests());
		tracker.timer = -1f;
	}

	protected void UpdateTimers(float deltaSec)
	{
		foreach (BonusTracker tracker in new List<BonusTracker>(trackers.Values))
		{
			if (tracker.timer < 0f)
				continue;
			tracker.timer += deltaSec;
			if (tracker.timer >= SendDelay)
				ResetTracker(tracker);
		}
	}
}
