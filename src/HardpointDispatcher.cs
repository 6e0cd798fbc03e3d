using System;

/// <summary>
/// Tells the listeners of one kind of hard point event (damage, impact, effect, sound) which hard
/// point it happened to.
/// </summary>
internal sealed class HardpointDispatcher
{
	public event Action<int> subscribers;

	public void Dispatch<T>(ref T hardpointId)
	{
		Action<int> notify = subscribers;
		if (notify != null)
			notify(Convert.ToInt32(hardpointId));
	}
}
