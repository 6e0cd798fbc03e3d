using UnityEngine;

/// <summary>
/// The battle's clock: the seconds since the match started, 0 before it starts.
/// </summary>
internal sealed class ShipStats
{
	float startTime = -1f;

	public void Start()
	{
		startTime = Time.time;
	}

	public float GetElapsedTime()
	{
		return startTime < 0f ? 0f : Time.time - startTime;
	}
}
