/// <summary>
/// A flag that Reset clears.
/// </summary>
internal abstract class ResettableFlag : IResettable
{
	protected bool isSet;

	public void Reset()
	{
		isSet = false;
	}
}
