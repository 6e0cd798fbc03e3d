using System;
using UnityEngine;

/// <summary>
/// The level-up widget: the new level, the CPU it unlocks counted up from zero a tenth at a
/// frame, and a closing animation of a few frames.
/// </summary>
internal sealed class LevelUpMothershipWidget : MonoBehaviour
{
	const int HideFrames = 5;

	internal uint level;
	internal uint targetCpu;
	internal uint shownCpu;
	internal uint unlocked;
	Action onTicked;
	Action onHidden;
	int hideFramesLeft;

	public void SetLevelNumber(uint value)
	{
		level = value;
	}

	public void ShowCPUOnlyUnlockedScreen(uint cpu, uint unlockedCpu, Action onShown)
	{
		targetCpu = cpu;
		unlocked = unlockedCpu;
		shownCpu = 0;
		gameObject.SetActive(true);
		onShown();
	}

	public void StartCpuTicking(Action onDone)
	{
		onTicked = onDone;
	}

	public bool IsActive()
	{
		return gameObject.activeSelf;
	}

	public void Hide()
	{
		gameObject.SetActive(false);
	}

	/// <summary>
	/// Starting the animation again restarts it.
	/// </summary>
	public void PlayHideAimation(Action onDone)
	{
		onHidden = onDone;
		hideFramesLeft = HideFrames;
	}

	void Update()
	{
		if (onTicked != null)
		{
			shownCpu = Math.Min(targetCpu, shownCpu + Math.Max(1u, targetCpu / 10));
			if (shownCpu == targetCpu)
			{
				Action done = onTicked;
				onTicked = null;
				done();
			}
		}
		if (onHidden != null && --hideFramesLeft <= 0)
		{
			Action done = onHidden;
			onHidden = null;
			done();
		}
	}
}
