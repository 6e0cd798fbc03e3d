/// <summary>
/// The owner of a channel: the player's object in the scene.
/// </summary>
internal sealed class ChannelOwnerInfo
{
	public UnityEngine.GameObject akys;
}
