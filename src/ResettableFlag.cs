/// <summary>
/// A flag that aaxb, the reset, clears.
/// </summary>
internal abstract class ResettableFlag : bxa
{
	protected bool isSet;

	public void aaxb()
	{
		isSet = false;
	}
}
