using Mothership;
using Robocraft.GUI;

/// <summary>
/// The create-clan tab: selecting it shows the create-clan form, selecting another tab hides it.
/// The form itself creates the clan.
/// </summary>
internal sealed class CreateClanController : ClanComponentBase
{
	public override ClanSectionType GetSectionType()
	{
		return ClanSectionType.CreateClan;
	}

	public override void HandleSocialMessage(SocialMessage message)
	{
		if (message.messageDispatched == SocialMessageType.ChangeTabTypeAndSelect)
			DispatchGenericMessage(new GenericComponentMessage(dispatcher.SelectedSection == GetSectionType() ? MessageType.Show : MessageType.Hide, string.Empty, StringTable2.Get(462379589)));
	}

	public override void SaveState()
	{
	}

	public override void RestoreState()
	{
	}

	public override void HandleGenericMessage(GenericComponentMessage message)
	{
	}

	public override void HandleMessage(object message)
	{
	}

	public override void InitializePresenters()
	{
	}

	public override void SetView(ClanSectionViewBase sectionView)
	{
	}
}
