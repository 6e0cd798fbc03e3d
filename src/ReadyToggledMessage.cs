/// <summary>
/// The player set themselves ready or not.
/// </summary>
internal sealed class ReadyToggledMessage
{
	public readonly bool isReady;

	public ReadyToggledMessage(bool isReady)
	{
		this.isReady = isReady;
	}
}
