using System;
using UnityEngine;

/// <summary>
/// Keeps the three audio volumes in the player's preferences; storing them tells the listeners.
/// Volumes are clamped to 0..1.
/// </summary>
internal sealed class VolumeSettings : IVolumeSettings
{
	static readonly string[] keys = { "Volume1", "Volume2", "Volume3" };
	Action<float, float, float> listeners;

	public void AddVolumesListener(Action<float, float, float> listener)
	{
		listeners += listener;
	}

	public bool HasStoredVolumes()
	{
		// Checking the first key is enough because SetVolumes always writes all three together.
		return PlayerPrefs.HasKey(keys[0]);
	}

	public float GetFirstVolume()
	{
		// PlayerPrefs.GetFloat gives 0 for a missing key, so call HasStoredVolumes first.
		return PlayerPrefs.GetFloat(keys[0]);
	}

	public float GetSecondVolume()
	{
		return PlayerPrefs.GetFloat(keys[1]);
	}

	public float GetThirdVolume()
	{
		return PlayerPrefs.GetFloat(keys[2]);
	}

	public void SetVolumes(float first, float second, float third)
	{
		// Clamped before both storing and notifying, so listeners and prefs see the same value;
		// 1.3 becomes 1.
		first = Mathf.Clamp01(first);
		second = Mathf.Clamp01(second);
		third = Mathf.Clamp01(third);
		PlayerPrefs.SetFloat(keys[0], first);
		PlayerPrefs.SetFloat(keys[1], second);
		PlayerPrefs.SetFloat(keys[2], third);
		if (listeners != null)
			listeners(first, second, third);
	}

	public void ClearListeners()
	{
		listeners = null;
	}
}
