using System;
using System.Collections;
using Svelto.Tasks;

/// <summary>
/// Switches the battle between its worlds. A switch tells the mode listeners, which may add tasks
/// to the switch's parallel tasks; the switch is complete once those tasks have run.
/// </summary>
internal sealed class WorldSwitchController : IWorldSwitchController
{
	Action<WorldSwitchMode> onModeChanged = delegate { };
	ParallelTaskCollection tasks = new ParallelTaskCollection();
	WorldSwitchMode current;
	WorldSwitchMode previous;
	WorldSwitchMode target;
	bool switching;

	public void AddModeListener(Action<WorldSwitchMode> listener)
	{
		onModeChanged += listener;
	}

	public void RemoveModeListener(Action<WorldSwitchMode> listener)
	{
		onModeChanged -= listener;
	}

	public ParallelTaskCollection GetParallelTasks()
	{
		return tasks;
	}

	public WorldSwitchMode GetCurrentMode()
	{
		return current;
	}

	public WorldSwitchMode GetPreviousMode()
	{
		return previous;
	}

	public WorldSwitchMode GetTargetMode()
	{
		return target;
	}

	public bool IsSwitching()
	{
		return switching;
	}

	public bool IsSwitchComplete()
	{
		return !switching && current.Equals(target);
	}

	/// <summary>
	/// Starts the switch to the mode; it runs as a task from this frame on.
	/// </summary>
	public void SwitchWorld(WorldSwitchMode mode)
	{
		target = mode;
		switching = true;
		tasks = new ParallelTaskCollection();
		onModeChanged(mode);
		TaskRunner.Instance.Run(RunSwitch());
	}

	IEnumerator RunSwitch()
	{
		while (tasks.MoveNext())
			yield return null;
		previous = current;
		current = target;
		switching = false;
	}
}
