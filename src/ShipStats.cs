using UnityEngine;

/// <summary>
/// The battle's clock: the game time since the battle started.
/// </summary>
internal sealed class ShipStats
{
	readonly float start = Time.time;

	public float GetElapsedTime()
	{
		return Time.time - start;
	}
}
