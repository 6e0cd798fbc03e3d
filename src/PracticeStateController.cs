/// <summary>
/// The state of a practice match being set up; nothing in this build keeps any, so a reset has
/// nothing to clear.
/// </summary>
internal sealed class PracticeStateController
{
	public void Reset()
	{
	}
}
