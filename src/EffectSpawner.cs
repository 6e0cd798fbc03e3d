using System.Collections;
using UnityEngine;

/// <summary>
/// Shows effects: after a delay, a number of times or for as long as it loops.
/// </summary>
internal sealed class EffectSpawner : IEffectSpawner
{
	public IEnumerator SpawnEffect(float delay, bool loop, int count, GameObject effect)
	{
		float start = Time.time;
		while (Time.time - start < delay)
			yield return null;
		for (int shown = 0; loop || shown < count; shown++)
		{
			EnableEffect(effect);
			yield return null;
			DisableEffect(effect);
		}
	}

	public void EnableEffect(GameObject effect)
	{
		effect.SetActive(true);
	}

	public void DisableEffect(GameObject effect)
	{
		effect.SetActive(false);
	}
}
