using UnityEngine;

/// <summary>
/// The battle's clock: the game time since the battle started (made, or started again).
/// </summary>
internal sealed class ShipStats
{
	float start = Time.time;

	public void Start()
	{
		start = Time.time;
	}

	public float GetElapsedTime()
	{
		return Time.time - start;
	}
}
