using System.Collections.Generic;
using Mothership;

/// <summary>
/// Carries social messages between the clan screen's sections and keeps which tab is selected.
/// </summary>
internal sealed class SocialNavigator
{
	readonly List<ClanComponentBase> sections = new List<ClanComponentBase>();

	public ClanSectionType SelectedSection { get; private set; }

	public void AddSection(ClanComponentBase section)
	{
		sections.Add(section);
	}

	/// <summary>
	/// A tab change selects the tab it names before the sections hear it.
	/// </summary>
	public void SendMessage(SocialMessage message)
	{
		if (message.messageDispatched == SocialMessageType.ChangeTabTypeAndSelect)
			SelectedSection = ((ChangeTabTypeData)message.extraData).sectionType;
		foreach (ClanComponentBase section in sections.ToArray())
			section.HandleSocialMessage(message);
	}

	public void SendMessageToType<T>(T message)
	{
		foreach (ClanComponentBase section in sections.ToArray())
			section.HandleMessage(message);
	}
}
