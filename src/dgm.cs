/// <summary>
/// Wraps an engine yield instruction that a task yields: the runner waits on ajwl without resuming
/// the task afterwards.
/// </summary>
internal sealed class dgm
{
	public readonly object ajwl;

	public dgm(object instruction)
	{
		ajwl = instruction;
	}
}
