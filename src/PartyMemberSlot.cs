/// <summary>
/// What one of the party panel's slots shows: a member, or nothing for a free slot.
/// </summary>
internal sealed class PartyMemberSlot
{
	public readonly int slotIndex;
	public readonly string playerName;
	public readonly ReadyStates.ReadyState state;
	public readonly bool isLeader;
	public readonly CommanderAvatarDependency avatar;
	public readonly CommanderImageDependency image;

	public PartyMemberSlot(int slotIndex) : this(slotIndex, string.Empty, ReadyStates.ReadyState.Invited, false, null, null)
	{
	}

	public PartyMemberSlot(int slotIndex, string playerName, ReadyStates.ReadyState state, bool isLeader, CommanderAvatarDependency avatar, CommanderImageDependency image)
	{
		this.slotIndex = slotIndex;
		this.playerName = playerName;
		this.state = state;
		this.isLeader = isLeader;
		this.avatar = avatar;
		this.image = image;
	}
}
