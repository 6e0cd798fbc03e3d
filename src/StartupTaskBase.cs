using System;
using System.Collections;

/// <summary>
/// A task of the startup: Run plays its routine, and HardSync runs an action once the routine has
/// ended (at once if it already has).
/// </summary>
internal abstract class StartupTaskBase
{
	Action afterRoutine;

	public bool IsDone { get; private set; }

	protected abstract IEnumerator CreateRoutine();

	public IEnumerator Run()
	{
		yield return CreateRoutine();
		IsDone = true;
		if (afterRoutine != null)
			afterRoutine();
		afterRoutine = null;
	}

	protected void HardSync(Action action)
	{
		if (IsDone)
			action();
		else
			afterRoutine += action;
	}
}
