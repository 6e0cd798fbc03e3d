/// <summary>
/// A tutorial screen, made of steps.
/// </summary>
internal class TutorialScreenBase
{
	public int StepCount;
}
