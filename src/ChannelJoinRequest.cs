/// <summary>
/// Mutable holder for a channel's id, name, member count, owner info and privacy and auth flags;
/// the constructor takes isPrivate before ownerInfo, unlike the field order, so positional
/// arguments must follow the parameter list.
/// </summary>
internal sealed class ChannelJoinRequest
{
	public int channelId;
	public string channelName;
	public int memberCount;
	public ChannelOwnerInfo ownerInfo;
	public bool isPrivate;
	public bool requireAuth;

	public ChannelJoinRequest(int channelId, string channelName, int memberCount, bool isPrivate, ChannelOwnerInfo ownerInfo, bool requireAuth)
	{
		this.channelId = channelId;
		this.channelName = channelName;
		this.memberCount = memberCount;
		this.isPrivate = isPrivate;
		this.ownerInfo = ownerInfo;
		this.requireAuth = requireAuth;
	}
}
