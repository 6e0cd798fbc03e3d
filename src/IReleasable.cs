/// <summary>
/// Lets go of what it holds when the game shuts down.
/// </summary>
internal interface IReleasable
{
	void Release();
}
