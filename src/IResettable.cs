/// <summary>
/// A service whose state can be reset.
/// </summary>
internal interface IResettable
{
	void Reset();
}
