/// <summary>
/// Wraps an engine yield instruction that a task yields: the runner waits on Instruction without resuming
/// the task afterwards.
/// </summary>
internal sealed class YieldInstructionWrapper
{
	public readonly object Instruction;

	public YieldInstructionWrapper(object instruction)
	{
		Instruction = instruction;
	}
}
